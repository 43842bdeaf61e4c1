/*
 * Runs the end-of-round leaderboard. Start reads the time limit and the first Update loads five
 * ranked times from a text file. That file is chosen by whether initializeComponent has set
 * scavenger-hunt mode. Once six items are counted or all buildings are found, OnGUI freezes the
 * player and time, inserts the finish time into the ranking, asks for a name and writes the file
 * back. getStatus exposes the arrays to other scripts after that.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using System.IO;

public class RecordCheck : MonoBehaviour {
	
	private const int RANKINGS = 5;
	
	private int menuHoriz = Screen.width / 2 - 100;
	private int menuVert = Screen.height / 2 - 75;
	private string timeFile;
	private int selTime;
	private bool SHunt = false;
	private bool recordFinished;
	private bool recordInformation = false;
	private bool stopUpdating = false;
	private bool newRecord = false;
	private float MAX_TIME;
	private bool scoreGrab = true;
	private string scoreFile;
	private string[] topScore;	
	private int[] min;
	private int[] sec;
	private int[] fraction;
	private string[] names;
	private Rect[] scoreLabel;
	private string newName;
	/// <summary>
	/// Snapshot of the loaded leaderboard, used as the source when entries shift down a rank so
	/// that they are not read after being overwritten.
	/// </summary>
	private int[] tempMin;
	private int[] tempSec;
	private int[] tempFraction;
	private string[] tempName;
	private int ranking = 0;
	private float rankingTime;
	private float finishTime;
	// Use this for initialization
	void Start () 
	{
		newName = "Player";
		extractSelectedTime();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//relocated from start to update due to timing between scripts in the game object
		if(scoreGrab)
		{
			scoreGrab = false;		
			extractTopScore();
		}
	}
	
	void OnGUI()
	{
		if(checkItemCount()==6 || checkBuildingFound())
		{
			if(!recordFinished)
			{
				GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled=false;
				GameObject.Find("Main Camera").GetComponent<CharacterMotor>().enabled=false;
				Time.timeScale = 0;
				// The scavenger timer's value is subtracted from MAX_TIME to get elapsed time,
				// while the tour timer's value is used directly.
				if(SHunt)
					finishTime = MAX_TIME - GameObject.Find("GUI").GetComponent<ScavengerTimer>().getGUITime();
				else
					finishTime = GameObject.Find("GUI").GetComponent<TourTimer>().getGUITime();
				Debug.Log("In here");
				// OnGUI runs several times per frame, so stopUpdating limits the insertion to one
				// pass.
				if(!stopUpdating)
				{
					Debug.Log("New Record");
					for(int i = 0; i<RANKINGS; i++)
					{
						// For example, 2 min, 5 s, 37 gives 125.37 seconds.
						rankingTime = min[i]*60.0f+sec[i]+fraction[i]/100.0f;
						
						// The first slot slower than the finish time is taken. Lower entries move
						// down one from the snapshot, and the fifth entry is dropped.
						if(finishTime<rankingTime)
						{
							ranking = i;
							for(int j = ranking; j<RANKINGS; j++)
							{
								if((j+1)<RANKINGS)
								{
							
									min[j+1]=tempMin[j];
									sec[j+1]=tempSec[j];
									fraction[j+1]=tempFraction[j];
									names[j+1]=tempName[j];
								}
							}
							stopUpdating = true;
							// For example, 125.37 seconds stores 2 min, 5 s and fraction 37, in
							// hundredths.
							min[i] = Mathf.FloorToInt(finishTime)/60;
							sec[i] = (Mathf.FloorToInt(finishTime)%60);
							fraction[i] = (Mathf.FloorToInt(finishTime*100)%100);
							newRecord = true;
							
							break;
						}
					}
				}
					
				if(newRecord)
				{
					GUI.Box(new Rect (menuHoriz-50, menuVert, 350, 175), String.Format("New Completion time of {0:00}:{1:00}:{2:000} on raking {3:0}, \nCongratulations enter your 3 initials",min[ranking],sec[ranking],fraction[ranking],ranking+1));
					Debug.Log("It went to new Record");
					newName = GUI.TextField(new Rect (menuHoriz+50, menuVert+40, 190, 20), newName, 10);
					// The name is capped at 10 characters and stripped to letters, digits and
					// spaces on every redraw.
					newName = Regex.Replace(newName, "[^a-zA-Z0-9 ]", string.Empty);
					names[ranking] = newName;
					Debug.Log("Name: "+names[ranking]+" min: "+min[ranking]+" sec: "+sec[ranking]+" fraction: "+fraction[ranking]+".");
					if(GUI.Button(new Rect(menuHoriz+50, menuVert+70, 190, 20), "Continue"))
					{
						recordInformation = true;
						recordFinished = true;
					}
				}
				else
				{
					// Without a new record, nothing is written and the round finishes at once.
					recordFinished = true;
				}
				
				// Saving happens in the same OnGUI pass as the Continue click.
				if(recordInformation)
				{
					recordInformation = false;
					writeRecord();
				}
				
			}
		}
	}
	
	void extractSelectedTime()
	{
		timeFile = "TimeLimit.txt";
		StreamReader sr = new StreamReader(timeFile);
		selTime = Convert.ToInt32(sr.ReadLine());
		sr.Close();
		
		// Index 0–5 selects 300 + 60 × index seconds. Any other value leaves MAX_TIME at 0.
		switch(selTime)
		{
		case 0:
			MAX_TIME = 300.0f;
			break;
		case 1:
			MAX_TIME = 360.0f;
			break;
		case 2:
			MAX_TIME = 420.0f;
			break;
		case 3:
			MAX_TIME = 480.0f;
			break;
		case 4:
			MAX_TIME = 540.0f;
			break;
		case 5:
			MAX_TIME = 600.0f;
			break;
		}
	}
	
	void extractTopScore()
	{
		int k = 0;
		ExtractBuildingInformation readScore = new ExtractBuildingInformation();
		if(SHunt)
			scoreFile = "TopScores.txt";
		else
			scoreFile = "TopBldgScore.txt";
		topScore = new string[2] {"One", "Two"};
		min = new int[RANKINGS];
		sec = new int[RANKINGS];
		fraction = new int[RANKINGS];
		names = new string[RANKINGS];
		scoreLabel = new Rect[RANKINGS];
		tempName = new string[RANKINGS];
		tempMin = new int[RANKINGS];
		tempSec = new int[RANKINGS];
		tempFraction = new int[RANKINGS];
		
		readScore.readFileByLine(ref topScore, scoreFile);
		
		// Each entry takes four lines: name, minutes, seconds, fraction. A file with more than
		// five entries runs past the arrays and throws.
		for(int i = 0; i<topScore.Length; i++)
		{
			names[k] = tempName[k] = topScore[i];
			i++;
			min[k] = tempMin[k] = Convert.ToInt32(topScore[i]);
			i++;
			sec[k] = tempSec[k] = Convert.ToInt32(topScore[i]);
			i++;
			fraction[k] = tempFraction[k] = Convert.ToInt32(topScore[i]);
			k++;
		}
		
		// Five rows, 40 pixels apart, centred on the screen.
		scoreLabel[0] = new Rect(Screen.width/2-150, Screen.height/2-110,280,30);
		scoreLabel[1] = new Rect(Screen.width/2-150, Screen.height/2-70,280,30);
		scoreLabel[2] = new Rect(Screen.width/2-150, Screen.height/2-30,280,30);
		scoreLabel[3] = new Rect(Screen.width/2-150, Screen.height/2+10,280,30);
		scoreLabel[4] = new Rect(Screen.width/2-150, Screen.height/2+50,280,30);
	}
	
	void writeRecord()
	{
		// The file is overwritten in the same four-lines-per-entry layout that extractTopScore
		// reads.
		StreamWriter sw = new StreamWriter(scoreFile);
		for(int i = 0; i<RANKINGS;i++)
		{
			sw.WriteLine(names[i]);
			sw.WriteLine(min[i]);
			sw.WriteLine(sec[i]);
			sw.WriteLine(fraction[i]);
		}
		sw.Close();
	}
	
	int checkItemCount()
	{
		return GameObject.Find("GUI").GetComponent<ItemCount>().getCounter();
	}
	
	public void initializeComponent()
	{
		SHunt = true;
	}
	
	/// <summary>
	/// The arrays are handed out only after recordFinished is set. The callers get references to
	/// the same arrays, not copies.
	/// </summary>
	public bool getStatus(ref int[] m, ref int[] se, ref int[] f, ref string[] n, ref Rect[] sc)
	{
		if(recordFinished)
		{
			m = min;
			se = sec;
			f = fraction;
			n = names;
			sc = scoreLabel;
		}		
		return recordFinished;
	}
	
	public bool checkBuildingFound()
	{
		return GameObject.Find("GUI").GetComponent<DisplayBuildingCount>().getAllBuildingsFound();
	}
}
