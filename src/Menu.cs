/*
 * Draws the main menu. Each mode button overwrites Mode.txt with "false" for the tour or "true"
 * for the scavenger hunt, which InitializeGame reads when the game scene starts. It then loads
 * that mode's own menu scene.
 */
using UnityEngine;
using System.IO;

public class Menu : MonoBehaviour {
	public Texture2D background;
	public GUISkin mySkin;
	public string mode;
	
	void OnGUI(){
		if(background != null){
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), background);
		}
		
		GUI.skin = mySkin;

		GUI.Label (new Rect(Screen.width/2 -50, Screen.height/2 -280 ,200,30), "Virtual Campus");

		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,200,30), "Virtual Tour")){
			mode = "false";
			// The relative path resolves against the working directory, the same place where
			// InitializeGame opens the file.
			StreamWriter writeFile = new StreamWriter("Mode.txt");
			
			writeFile.WriteLine(mode);
			
			writeFile.Close();

			Application.LoadLevel("Virtual_TMenu");//Loads next the virtual tour menu
		}
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2 + 40,200,30), "Scavenger Hunt")){
			mode = "true";

			StreamWriter writeFile = new StreamWriter("Mode.txt");

			writeFile.WriteLine(mode);

			writeFile.Close();

			Application.LoadLevel("Scavenger_Hunt_Menu");//loads the scavenger hunt menu
		}
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2 + 80,200,30), "Quit Game")){
			Application.Quit();//quits the program
		}
	}
}
