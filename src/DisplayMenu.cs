using UnityEngine;

/// <summary>
/// Pause menu on the player object: toggles time, player movement, sky and inventory printout, and
/// exits to the main menu.
/// </summary>
public class DisplayMenu : MonoBehaviour {

	//Position of the menu
	private int menuHoriz = Screen.width / 2 - 100; 
	/// <summary>
	/// Both offsets are computed once, when the component is created, so the menu stays in place if
	/// the screen size changes later.
	/// </summary>
	private int menuVert = Screen.height / 2 - 75;

	public bool showMenu;

	public Material night;
	public Material day; 
	// Update is called once per frame
	void Update () 
	{
		//Pauses the game and displays the main menu
		if (Input.GetButtonDown("ToggleMenu"))
		{
			toggleMenu();
		}
	}


	//Code for the pause menu interface
	void OnGUI()
	{
		if(showMenu == true)
		{
			//Main Menu Box
			GUI.Box (new Rect (menuHoriz, menuVert, 250, 175), "Main Menu");

			//Continue Button
			if (GUI.Button (new Rect (menuHoriz + 50, menuVert + 40, 160, 20), "Continue"))
			{
				toggleMenu();
			}

			//Inventory Button
			if (GUI.Button (new Rect (menuHoriz + 50, menuVert + 70, 160, 20), "Print Inventory"))
			{
				// MainPlayer has to be on this same GameObject.
				GetComponent<MainPlayer>().printObjects();
			}


			//Day/Night Button
			if (GUI.Button (new Rect (menuHoriz + 50, menuVert + 100, 160, 20), "Switch Night/Day"))
			{
				// Compares material references, so any skybox other than day switches to day.
				if(RenderSettings.skybox == day)
				{
					RenderSettings.skybox = night;
				}
				else
				{
					RenderSettings.skybox = day;
				}
			}

			//Exit Button
			if (GUI.Button (new Rect (menuHoriz + 50, menuVert + 130, 160, 20), "Exit"))
			{
				Application.LoadLevel("Main_Menu");
			}
		}
	}

	//Pauses the game and brings up the menu
	public void toggleMenu()
	{
		//Player is the main camera, freeze him
		MouseLook m = GameObject.Find ("Main Camera").GetComponent<MouseLook> ();
		CharacterMotor c = GameObject.Find ("Main Camera").GetComponent<CharacterMotor> ();

		// With timeScale 0, FixedUpdate stops running everywhere, so pick-up and control handling
		// pause along with the player.
		showMenu = !showMenu;
		
		if (showMenu)
		{
			//stop player
			//prevents further input from mouse clicks
			m.enabled = false;
			c.enabled = false;

			//freeze game time
			Time.timeScale = 0;
		}
		else
		{
			//start player
			m.enabled = true;
			c.enabled = true;

			//unfreeze game time
			Time.timeScale = 1;
		}
	}
}
