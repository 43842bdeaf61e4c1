using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Counts down from the menu's chosen limit once initializeTimer is called, and shows a game-over
/// box when the time runs out.
/// </summary>
public class ScavengerTimer : MonoBehaviour
{
	private bool SHunt;
	private	string timeFile;
	int selTime;		//time read from file indicating how long the scaveger hunt will last
	private	float maxTime;		// max time allowed to play game
	private	float startTime;	// time the GUI counter was display
	private	string textTime;	// str holder for converting the stat time and maxTime
	private	float guiTime;		//remaining time shown by the timer and used to determine when to launch the game over screen
	int menuHoriz = Screen.width/2 - 100;	// holds x axis for game over screen
	int menuVert = Screen.height/2 - 75;		//holds y axis for game over screen

	void Start()
	{
		timeFile = "TimeLimit.txt";
		StreamReader textFile = new StreamReader(timeFile);
		
		selTime =  Convert.ToInt32(textFile.ReadLine());
		textFile.Close();
		
		// Index n maps to 300 + 60·n seconds, so 3 gives 480. Any other value leaves maxTime at 0,
		// and the hunt ends as soon as the timer shows.
		switch(selTime)
		{
			case 0:
				maxTime = 300.0f;	// five minutes
			break;
			case 1:
				maxTime = 360.0f;	// six minutes
			break;
			case 2:
				maxTime = 420.0f;	// seven minutes
			break;
			case 3:
				maxTime = 480.0f;	// eight minutes
			break;
			case 4:
				maxTime = 540.0f;	// nine minutes
			break;
			case 5:
				maxTime = 600.0f;	// ten minutes
			break;
		}
	}
	void Awake()
	{
		startTime = Time.time;	// set begganing time to the av time the level loaded
	}
	void OnGUI()
	{
		if(SHunt)
		{
			// startTime is set in Awake, so the countdown includes the time before
			// initializeTimer was called.
			guiTime = maxTime - (Time.time - startTime);
			
			// grabs time in minutes, seconds, and fractions of second
			int minutes = (int)guiTime/60;
			// Whole minutes and seconds truncate: 59.6 s shows as 00:59.
			int seconds = (int)guiTime%60;
			int fraction = Convert.ToInt32(guiTime*100)%100;
			
			textTime = String.Format ("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
			GUI.Box(new Rect((Screen.width/2)-50, (Screen.height/2)-250, 100, 30), textTime);	// dispalys timer
			
		/******** If time reached zero diplay game over screen and disable mouse look script *******/
			if(guiTime < 0)
			{
				GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled = false;
				// With timeScale 0, Time.time stops, so guiTime stays negative and the game-over
				// box keeps drawing.
				Time.timeScale = 0;
				GUI.Box(new Rect(menuHoriz, menuVert, 250, 175), "Times up\n Game Over");
				
					if(GUI.Button(new Rect(menuHoriz + 50, menuVert + 100, 160, 20), "Go To Main Menu"))
						Application.LoadLevel("Main_Menu");
			}
		}
	}
	public void initializeTimer()
	{
		SHunt = true;
	}
	public float getGUITime()
	{
		return guiTime;
	}
}
