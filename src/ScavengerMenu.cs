using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Shows the five best times from the score file, lets the player pick a time limit, and writes
/// that choice to the file ScavengerTimer reads before it loads the hunt scene.
/// </summary>
public class ScavengerMenu : MonoBehaviour {
/********* Textures **********/
	public Texture2D background;
	
/********Var Decalarations **********/
	string scoreFile;		//text file that holds top five shortest time
	string[] topScore;		//holds time of inidvididual store to initialize min and sec
	int[] min;					//holds the top five shortest minuttes
	int[] sec;					//holds the top five shortest times
	int[] fraction;			//holds the top five shortest times
	string[] names;				//holds the name of the person who scored the top five shortest time
	Rect[] scoreLabel;			//label holding the time and names for the top five

	/******** Properities *******/
	Rect windowRect = new Rect(Screen.width/2-250, Screen.height/2-200, Screen.width/2-200, Screen.height/2+10);
	Rect windowRect2 = new Rect(Screen.width/2-450, Screen.height/2-200, Screen.width/2-500, Screen.height/2+10);
		
	string[] timeLimit = {"5 minutes", "6 minutes", "7 minutes", "8 minutes", "9 minutes", "10 minutes"};
	int selectedTime;
	string timeFile;
	public GUISkin mySkin;
	
	/******** Player Menu Initialization *******/
	
	void Start()
	{
		selectedTime = 0;
		int index = 0;
		
/******* Creates an instance of the ExtractBuildingInformation class *******/
		ExtractBuildingInformation scoreRead = new ExtractBuildingInformation();
		
/******* Creates an arrays to hold top five shortest times *******/
		scoreFile = "TopScores.txt";
		timeFile = "TimeLimit.txt";
		// Placeholder only; readFileByLine gets this array by ref and may replace it, and the loop
		// below uses whatever length comes back.
		topScore = new string[] {"One", "Two"};
		min = new int[5];
		sec = new int[5];
		fraction = new int[5];
		names = new string[5];
		scoreLabel = new Rect[5];
		scoreRead.readFileByLine(ref topScore, scoreFile);
		
		// Each record takes four lines (name, minutes, seconds, fraction). The loop adds one and
		// the body adds three, so each pass reads one record. The file must hold a multiple of
		// four lines and at most five records.
		for(int jj = 0; jj < topScore.Length; jj++)
		{
			names[index] = topScore[jj];
			jj++;
			// Convert.ToInt32 throws FormatException if a time line is not a whole number.
			min[index] = Convert.ToInt32(topScore[jj]);
			jj++;
			sec[index] = Convert.ToInt32(topScore[jj]);
			jj++;
			fraction[index] = Convert.ToInt32(topScore[jj]);
			index++;
		}
		
		scoreLabel[0] = new Rect(Screen.width/2-550, Screen.height/2-210, 280, 30);
		scoreLabel[1] = new Rect(Screen.width/2-550, Screen.height/2-170, 280, 30);
		scoreLabel[2] = new Rect(Screen.width/2-550, Screen.height/2-130, 280, 30);
		scoreLabel[3] = new Rect(Screen.width/2-550, Screen.height/2-90, 280, 30);
		scoreLabel[4] = new Rect(Screen.width/2-550, Screen.height/2-50, 280, 30);
	}
	
	void OnGUI()
	{
/******** Section Draws the Background *******/
	if(background != null) // if your texture is not null, draw it on the background rectangle
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
		
/******** Section Displays the Score and Time Limit Windows *******/
		GUI.skin = mySkin;
		// Each window needs its own ID, so 0 and 1 must stay distinct.
		windowRect = GUI.Window(0, windowRect, WindowFunction, "Top 5 Shortest Time");
		windowRect2 = GUI.Window(1, windowRect2, TimeLimitSelector, "Select Time Limit");
		
		/********* Section Prints Information to the Player *********/
		GUI.Label(new Rect(Screen.width/2-50, Screen.height/2 - 280, 200, 30), "Scavenger Hunt");
		GUI.Label(new Rect(Screen.width/2-320, Screen.height/2 + 170, 600, 40), "Objective: Find a book, a laptop, a cellphone, a thumbdrive, a camera, and a paper within five minutes.");

/******** Section Displays Menu Buttons to the Player *******/
		if(GUI.Button(new Rect(Screen.width/2-660, Screen.height/2 + 250, 200, 30), "Start Game"))
		{
			// The choice has to be on disk before the scene changes, because ScavengerTimer reads
			// it in Start of the loaded scene.
			storeTimeSelection();
			Application.LoadLevel("Quad_Backup1");
		}
		if(GUI.Button(new Rect(Screen.width/2+460, Screen.height/2 + 250, 200, 30), "Back"))
			Application.LoadLevel("Main_Menu");
	}
	
	void WindowFunction(int windowID)
	{
		GUI.Label(new Rect(Screen.width/2-550, Screen.height/2-250, 280, 30), "Rank\t\t\t\t\tName\t\t\t\t\tTime");
		
		for(int ii = 0; ii < 5; ii++)
			GUI.Label(scoreLabel[ii], System.String.Format(" {0:0}.\t\t\t\t\t{1, 10}\t\t\t\t\t{2:00}:{3:00}:{4:000}", ii+1, names[ii], min[ii], sec[ii], fraction[ii]));
	}
	
	void TimeLimitSelector(int windowID)
	{
		selectedTime = GUI.SelectionGrid(new Rect(Screen.width/2-650, Screen.height/2-250, 130, 240), selectedTime, timeLimit, 1);
	}
	
	void Update ()
	{
	
	}
	
	void storeTimeSelection()
	{
		StreamWriter textFile = new StreamWriter(timeFile);
		// Writes the grid index (0–5), not minutes; picking "8 minutes" writes 3.
		textFile.WriteLine(selectedTime);
		textFile.Close();
	}
}
