/*
 * On first run, writes default progress and volume keys to PlayerPrefs; on later runs, copies the
 * saved values into GlobalData_scr once per session.
 */
using UnityEngine;

public class Initialization : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so a fresh install takes this branch. Only
		// PlayerPrefs is written here, and GlobalData_scr keeps its current values.
		if(PlayerPrefs.GetInt("HasRun") == 0) //Reset all data if false
		{
			PlayerPrefs.SetInt("HasRun",1);
			PlayerPrefs.SetInt("LevelNumber",0);
			PlayerPrefs.SetInt("ChapterNumber",0);
			PlayerPrefs.SetInt("UnlockedLevel",0);
			PlayerPrefs.SetInt("UnlockedChapter",0);
			PlayerPrefs.SetInt("MusicVolume",100);
			PlayerPrefs.SetInt("SFXVolume",100);
			PlayerPrefs.Save();
		}else{
			// A CurrentLevel of 0 marks progress as not yet loaded, so returning to this scene
			// does not overwrite in-memory progress.
			if(GlobalData_scr.CurrentLevel == 0) //Load player data only once
			{
				GlobalData_scr.CurrentLevel = PlayerPrefs.GetInt("LevelNumber");
				GlobalData_scr.CurrentChapter = PlayerPrefs.GetInt("ChapterNumber");
				GlobalData_scr.UnlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
				GlobalData_scr.UnlockedChapter = PlayerPrefs.GetInt("UnlockedChapter");
				GlobalData_scr.MusicVolume = PlayerPrefs.GetInt("MusicVolume");
				GlobalData_scr.SFXVolume = PlayerPrefs.GetInt("SFXVolume");
			}
		}
	}

}
