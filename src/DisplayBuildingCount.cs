using UnityEngine;

public class DisplayBuildingCount : MonoBehaviour {

	public bool VRTour;
	
	private bool recordCheck; 
	private bool allBuildingsFound;
	private int[] min;
	private int[] sec;
	private int[] fraction;
	private string[] names;
	private Rect[] scoreLabel;
	/// <summary>
	/// -1 means no count is set. setCounter loads it and subtractCounter lowers it by one per call.
	/// </summary>
	private int buildingCounter = -1;

	private int menuHoriz = Screen.width / 2 - 100; 
	private int menuVert = Screen.height / 2 - 75;

	public void subtractCounter()
	{
		Debug.Log ("Building Count" + buildingCounter);
		buildingCounter--;
	}

	void OnGUI () 
	{

		//All buildings have been found, flag it for the record check
		if(VRTour == true && buildingCounter == 0)
		{
			Debug.Log("Checking Records");
			allBuildingsFound = true;
			// Putting it back to -1 makes this branch fire only once per count.
			buildingCounter = -1;
		}

		// Polled on every OnGUI call of the tour, from RecordCheck on the object named "GUI".
		if (VRTour && recordCheckComplete())
		{
			//disable mouse look when menu is up
			GameObject m = GameObject.Find("Main Camera");
			m.GetComponent<MouseLook>().enabled = false;
			
			//freeze game time
			Time.timeScale = 0;

			//box behind Congrats
			GUI.Box(new Rect(Screen.width/2 - 250, Screen.height/2 - 200, Screen.width / 2 - 200, Screen.height / 2 + 10), "Building Search Complete\n Game Over"); 
			
			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/2 - 150, 280, 30), "Rank\t\t\t\t\tName\t\t\t\t\tTime"); 
			
			// The arrays from getStatus need at least five entries.
			for (int i = 0; i < 5; i++)
			{
				// Minutes and seconds get two digits, the fraction three, and the name is
				// right-aligned in 10 characters. 1, 5, 42 shows as "01:05:042".
				GUI.Label(scoreLabel[i], string.Format(" {0:0}.\t\t\t\t\t{1, 10}\t\t\t\t\t{2:00}:{3:00}:{4:000}", i + 1, names[i], min[i], sec[i], fraction[i])); 
			}
			
			if (GUI.Button (new Rect (menuHoriz + 10, menuVert + 150, 160, 20), "Go To Main Menu"))
			{
				Application.LoadLevel("Main_Menu");
			}	
		}
	}

	public void setCounter(int i)
	{
		buildingCounter = i;
		VRTour = true;
	}	

	public bool getAllBuildingsFound()
	{
		return allBuildingsFound;
	}

	//Asks the record checker for the scores once it is done
	private bool recordCheckComplete()
	{
		RecordCheck recordCheckInfo = GameObject.Find("GUI").GetComponent<RecordCheck>();
		if (recordCheckInfo.getStatus(ref min, ref sec, ref fraction, ref names, ref scoreLabel))
		{
			// Cleared once records arrive, while recordCheck stays set.
			allBuildingsFound = false;
			recordCheck = true;
			return true;
		}
		return false;
	}
}
