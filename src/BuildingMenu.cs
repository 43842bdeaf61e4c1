using UnityEngine;
using System.IO;

public class BuildingMenu : MonoBehaviour
{
	private const int BUILDING_COUNT = 16;
	/// <summary>
	/// Sized and placed from the screen size at creation.
	/// </summary>
	private Rect windowRect = new Rect(Screen.width / 2 - 250, Screen.height / 2 - 150, Screen.width / 2 - 200, Screen.height / 2 + 10);
	
	private bool[] building = new bool[BUILDING_COUNT];
	/// <summary>
	/// Entry i decides whether toggle i is drawn. Update recomputes all sixteen every frame.
	/// </summary>
	private bool[] buildingEnabled = {true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true};
	private int[] builSel = new int[BUILDING_COUNT];
	private int buildingCounter;
	
	private bool resetBldg;
	private bool startEnabled;

	private string textFile = "BuildSelInfo.txt";

	// The texture background to display in the menu
	public Texture2D background;

	// Public variable to hold our skin
	public GUISkin mySkin;

	void OnGUI()
	{
		//Display the background
		if (background != null)
		{
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), background);
		}

		//Initalize the skin
		GUI.skin = mySkin;

		//Title
		GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 280, 200, 30), "Virtual Tour");

		//Display the amount of bulidings currently visiting (for check)
		GUI.Label(new Rect(0, 0, 200, 30), buildingCounter.ToString());

		//Start Game button (if 1 > )
		if (startEnabled && GUI.Button(new Rect(Screen.width / 2 - 660, Screen.height / 2 + 250, 200, 30), "Start Game"))
		{
			// Written before the scene load starts.
			StoreBuildingInfo();

			//loads the tour scene
			Application.LoadLevel("Quad_Backup1");
		}

		//Back Button
		if (GUI.Button(new Rect(Screen.width / 2 + 460, Screen.height / 2 + 250, 200, 30), "Back"))
		{
			Application.LoadLevel("Main_Menu");
		}

		//Building Reset button (sets all back to false)
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 250, 200, 30), "Reset Buildings"))
		{
			resetBldg = true;
		}

		//Displays the Menu for the Buildings
		windowRect = GUI.Window(0, windowRect, WindowFunction, "Select the buildings you whish to visit. \n You can pick up to one, but no more than five buildings.");
	}

	//Function for the Menu
	void WindowFunction (int windowID) 
	{
		//Display the buildings while making it so that you can only have at most 5
		if (buildingEnabled[0])
		building[0] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 250, 200, 30), building[0], "Ansari Business Building");

		// A disabled entry is not drawn, so its building value is left unchanged. Only unselected
		// entries are ever disabled.
		if (buildingEnabled[1])
		building[1] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 220, 200, 30), building[1], "Clark Administration Building");

		if (buildingEnabled[2])
		building[2] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 190, 200, 30), building[2], "Fradsen");

		if (buildingEnabled[3])
		building[3] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 160, 200, 30), building[3], "Getchell Library");

		if (buildingEnabled[4])
		building[4] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 130, 200, 30), building[4], "Ross Hall");

		if (buildingEnabled[5])
		building[5] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 100, 200, 30), building[5], "Jones Building");

		if (buildingEnabled[6])
		building[6] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 70, 200, 30), building[6], "Laxalt");

		if (buildingEnabled[7])
		building[7] = GUI.Toggle(new Rect (Screen.width / 2 - 650, Screen.height / 2 - 40, 200, 30), building[7], "Laxalt Mineral Research");

		if (buildingEnabled[8])
		building[8] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 250, 200, 30), building[8], "Lincoln Building");

		if (buildingEnabled[9])
		building[9] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 220, 200, 30), building[9], "Mackay Mines");

		if (buildingEnabled[10])
		building[10] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 190, 200, 30), building[10], "Mackay Science");

		if (buildingEnabled[11])
		building[11] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 160, 200, 30), building[11], "Morill Hall");

		if (buildingEnabled[12])
		building[12] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 130, 200, 30), building[12], "Travis");

		if (buildingEnabled[13])
		building[13] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 100, 200, 30), building[13], "Schulich");

		if (buildingEnabled[14])
		building[14] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 70, 200, 30), building[14], "Schrugham Engineering-Mining");

		if (buildingEnabled[15])
		building[15] = GUI.Toggle(new Rect (Screen.width / 2 - 430, Screen.height / 2 - 40, 200, 30), building[15], "Mack Social Science");

	}
	
	void Update()
	{
		// Cleared before builSel is filled, so this frame's count is already 0.
		if (resetBldg)
		{
			for (int i = 0; i < BUILDING_COUNT; i++)
			{
				building[i] = false;
			}
			resetBldg = false;
		}
		
		//Adds up the building counter to check if below 1 or ausres its not above 5
		for (int i = 0; i < BUILDING_COUNT; i++)
		{
			// A 0/1 copy of building, so the selections can be summed.
			if (building[i])
			{
				builSel[i] = 1;
			}
			else
			{
				builSel[i] = 0;
			}
		}
		
		//Number of buildings selected
		buildingCounter = builSel[0];
		// Starts from element 0, so the loop begins at 1.
		for (int i = 1; i < BUILDING_COUNT; i++)
		{
			buildingCounter += builSel[i];
		}
		
		//Enable or disable the start button
		if (buildingCounter < 1)
		{
			// Start is offered only with at least one building selected.
			startEnabled = false;
		}
		else
		{
			startEnabled = true;
		}
		
		//Checks if there are more than 5 and disables the rest
		for (int i = 0; i < BUILDING_COUNT; i++)
		{
			// At five selected (counter > 4), every unselected entry is hidden, e.g. eleven of
			// sixteen. Selected ones stay visible so they can be unticked.
			if (buildingCounter > 4 && !building[i])
			{
				buildingEnabled[i] = false;
			}
			else
			{
				buildingEnabled[i] = true;
			}
		}
	}
	
	void StoreBuildingInfo()
	{
		//Write the file for the info
		StreamWriter writer = new StreamWriter(textFile);
		for (int i = 0; i < BUILDING_COUNT; i++)
		{
			// One True/False line per building in index order, sixteen lines. Changing the index
			// order changes what each line means.
			writer.WriteLine(building[i]);
		}
		writer.Close();
	}
}
