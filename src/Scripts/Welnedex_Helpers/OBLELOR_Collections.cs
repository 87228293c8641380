/*
 * Splits source on the first character of delimiter and returns the token at a position counted
 * from 1.
 */
using UnityEngine;

public class OBLELOR_Collections : MonoBehaviour
{
	public static string TokenAt(string source, int position, string delimiter)
  	{
    	string[] _tokens = source.Split(delimiter[0]);
    	return _tokens[position - 1];
  	}
}
