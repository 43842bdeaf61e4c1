using UnityEngine;
using System;

/// <summary>
/// Counts up from level load. Nothing is drawn until initializeTimer is called, but the elapsed
/// time includes the wait.
/// </summary>
public class TourTimer : MonoBehaviour
{
	
/******** Variable Declarations *******/
	private	string textTime;	// str holder for converting the stat time and maxTime
	private	float startTime;	// time the GUI counter was display
	private	float guiTime;		//elapsed time shown by the timer
	int menuHoriz = Screen.width/2 - 100;	// holds x axis for game over screen
	int menuVert = Screen.height/2 - 75;		//holds y axis for game over screen
	private bool VTour;
	private float maxTime;

	void Awake()
	{
		startTime = Time.time;	// set begganing time to the av time the level loaded
	}
	void OnGUI()
	{
		if(VTour)
		{
			guiTime = Time.time - startTime;
			
			// grabs time in minutes, seconds, and fractions of second
			int minutes = (int)guiTime/60;
			int seconds = (int)guiTime%60;
			// Hundredths, shown as three digits: 75.25 s displays as 01:15:025.
			int fraction = Convert.ToInt32(guiTime*100)%100;
			
			textTime = String.Format ("{0:00}:{1:00}:{2:000}", minutes, seconds, fraction);
			GUI.Box(new Rect((Screen.width/2)-50, (Screen.height/2)-250, 100, 30), textTime);	// dispalys timer
		}
	}
	public void initializeTimer()
	{
		VTour = true;
	}
	public float getGUITime()
	{
		return guiTime;
	}
}
