/*
 * Holds game-wide progress, level-name tables and volume settings in static fields, which persist
 * across scene loads, and writes them to PlayerPrefs. Start fills the chapter name tables. Save
 * first raises the unlocked level and chapter to the current ones when those are higher, then
 * stores the six values and flushes them.
 */
using UnityEngine;
using System;

public class GlobalData_scr : MonoBehaviour 
{
	//Levels for Console Commands
	public static int CurrentLevel = 0;
	public static int CurrentChapter = 0;
	
	public static int UnlockedLevel = 0;
	public static int UnlockedChapter = 0;
    
	/// <summary>
	/// Eleven slots so levels index 1 to 10 directly; slot 0 stays null.
	/// </summary>
	public static string [] CH1LevelNames = new string[11];
	public static string [] CH2LevelNames = new string[11];
	public static string [] CH3LevelNames = new string[11];
    /// <summary>
    /// Chapters 4 and 5 are allocated, but Start fills none of their entries, so they stay null.
    /// </summary>
    public static string[] CH4LevelNames = new string[11];
    public static string[] CH5LevelNames = new string[11];
    
	
	public static int MusicVolume = 100;
	public static int SFXVolume = 100;
		
	// Use this for initialization
	void Start () 
	{
        #region LevelNames	
		// Every instance's Start writes the same static entries with the same values.
		CH1LevelNames[1] = "1Level_Scene";
		CH1LevelNames[2] = "2Level_Scene";
		CH1LevelNames[3] = "3Level_Scene";
		CH1LevelNames[4] = "4Level_Scene";
		CH1LevelNames[5] = "5Level_Scene";
		CH1LevelNames[6] = "6Level_Scene";
        CH1LevelNames[7] = "7Level_Scene";
        CH1LevelNames[8] = "8Level_Scene";
        CH1LevelNames[9] = "9Level_Scene";
        CH1LevelNames[10] = "10Level_Scene";



        CH2LevelNames[1] = "TheLeftKey_Scene";
        CH2LevelNames[2] = "Slowley_Scene";
        CH2LevelNames[3] = "TheLadder_Scene";
        CH2LevelNames[4] = "Escalating_Scene";
        CH2LevelNames[5] = "FlipFlop_Scene";
        CH2LevelNames[6] = "Message1_Scene";
        CH2LevelNames[7] = "";
        CH2LevelNames[8] = "";
        CH2LevelNames[9] = "TheRedLadder_Scene";
        CH2LevelNames[10] = "";



        CH3LevelNames[1] = "TwentyTwo_Scene";
        CH3LevelNames[2] = "TheCurveball_Scene";
        CH3LevelNames[3] = "TheGap2_Scene";
        CH3LevelNames[4] = "WhatLiesBelow_Scene";        
        CH3LevelNames[5] = "";      
        CH3LevelNames[6] = "";      
        CH3LevelNames[7] = "";      
        CH3LevelNames[8] = "";      
        CH3LevelNames[9] = "TheRedLadder_Scene";      
        CH3LevelNames[10] = "TheDecent_Scene";      
        #endregion
    }	
	
	public static void Save()
	{
        //Check if we have completed a level
        if(GlobalData_scr.CurrentLevel > GlobalData_scr.UnlockedLevel)
		{
			// Levels and chapters are raised independently: unlocked level 5 of chapter 1, then
			// saving level 2 of chapter 2, gives unlocked level 5 and chapter 2.
			UnlockedLevel = CurrentLevel;
		}
		
        //Check if we have completed a chapter
		if(GlobalData_scr.CurrentChapter > GlobalData_scr.UnlockedChapter)
		{
			UnlockedChapter = CurrentChapter;
		}

        //Store Values in registry
        PlayerPrefs.SetInt("LevelNumber", GlobalData_scr.CurrentLevel);
        PlayerPrefs.SetInt("ChapterNumber", GlobalData_scr.CurrentChapter);

        // Current position and unlocked maxima go to separate keys.
        PlayerPrefs.SetInt("UnlockedLevel", GlobalData_scr.UnlockedLevel);
        PlayerPrefs.SetInt("UnlockedChapter", GlobalData_scr.UnlockedChapter);

        PlayerPrefs.SetInt("MusicVolume", GlobalData_scr.MusicVolume);
        PlayerPrefs.SetInt("SFXVolume", GlobalData_scr.SFXVolume);

        //Commit Registry
        PlayerPrefs.Save();
    }
	
}
