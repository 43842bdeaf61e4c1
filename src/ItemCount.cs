/*
 * Counts collected scavenger items. Once six are held and RecordCheck reports its score table
 * ready, it shows a game-over panel with the top five times and a button back to the main menu.
 * Update polls RecordCheck every frame, and that call fills the score arrays by reference.
 */
using UnityEngine;
using System;

public class ItemCount : MonoBehaviour {
    private bool SHunt; //  True : turn on functionality, False: turn off functionality

	private int itemCounter;

	/// <summary>
	/// Computed once from the screen size when the component is created.
	/// </summary>
	private int menuHoriz = Screen.width/2 - 100;
	private int menuVert = Screen.height/2 - 75;

    private bool recordFinished;
	
	private int[] min;
	private int[] sec;
	private int[] fraction;
	private string[] names;
	
	private Rect[] scoreLabel;
	public void addItem(){
		itemCounter++;
	}
	public void subtractItem(){
		itemCounter--;
	}

	public void activateGameComp(){
		itemCounter = 0;
        SHunt = true;
	}
	
	void Start () {
		
	}

	void OnGUI(){
		// Hidden until activateGameComp sets SHunt. It shows once all six items are stored and
		// RecordCheck reports the table ready.
		if(SHunt && itemCounter == 6 && recordFinished){
			GUI.Box (new Rect (Screen.width/2-250, Screen.height/2-200, Screen.width/2-200, Screen.height/2+10),"All items collected\n Game Over");
			GUI.Label (new Rect(Screen.width/2-150,Screen.height/2-150,280,30),"Rank\t\t\t\t\tName\t\t\t\t\tTime");

			for(int i = 0; i < 5; i++){
				// Reads entries 0 to 4, so RecordCheck must have filled every array with at least
				// five entries. Minutes 2, seconds 5 and fraction 40 print as 02:05:040.
				GUI.Label(scoreLabel[i], String.Format(" {0:0}.\t\t\t\t\t{1, 10}\t\t\t\t\t{2:00}:{3:00}:{4:000}",i + 1,  names[i], min[i], sec[i], fraction[i]));
			}
			
			if(GUI.Button(new Rect(menuHoriz + 10, menuVert + 150, 160, 20),"Go To Main Menu")){
				Application.LoadLevel("Main_Menu");
			}
		}
	}

    void Update() {
        recordFinished = checkIfRecordFinished();
    }

    public int getCounter(){
		return itemCounter;
	}

    private bool checkIfRecordFinished() {
        return GameObject.Find("GUI").GetComponent<RecordCheck>().getStatus(ref min, ref sec, ref fraction, ref names, ref scoreLabel);
    }
}
