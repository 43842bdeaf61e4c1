using UnityEngine;
using System.Collections.Generic; //Give us List

/// <summary>
/// Draws the inventory as a draggable 3x5 grid of numbered slots.
/// </summary>
public class InventoryGUI : MonoBehaviour 
{
	private const int INVENT_SCREEN_ID = 0; 
	private List<GameObject> inventory; 

	private float _offset = 20;
	private Rect _inventoryWindowRect = new Rect(20,20,220,150);
	private bool _displayInventWindow = true; 

	private float buttonWidth = 40;
	private float buttonHeight = 40;
	private int inventRows = 3;
	private int inventCols = 5;

	// Use this for initialization
	void Start () 
	{
	}

	void OnGUI()
	{
		//draw an inventory window 
		if (_displayInventWindow)
		{
			// GUI.Window returns the dragged rectangle, and storing it keeps the new position.
			_inventoryWindowRect = GUI.Window (INVENT_SCREEN_ID, _inventoryWindowRect, inventWindow, "Inventory");
		}
	}

	void inventWindow(int id)
	{
		int count= 0; 
		for (int i=0;i<inventRows;i++)
		{
			for(int j=0;j<inventCols ; j++)
			{
				// Only the first Inventory.Count slots are buttons and the rest are plain boxes.
				// Items past the fifteenth get no slot.
				if (count < MainPlayer.Inventory.Count)
				{

				    // The label is the 1-based slot number. Row 1, column 2 is index 7 and shows
				    // "8".
				    if (GUI.Button (new Rect (10 + j*buttonWidth, 20 + i*buttonHeight, buttonWidth, buttonHeight), (j+i*inventCols+1).ToString()))
				    {
					   //select the object you clicked 
					   MainPlayer p = GameObject.Find("Main Camera").GetComponent<MainPlayer>();

					   // selectObject is called before remObject, with the same index.
					   p.selectObject(j+i*inventCols);
					   p.remObject(j+i*inventCols);
				    }
				}
				else
				{
					//make the count show properly
					GUI.Label(new Rect(10 + j*buttonWidth, 20 + i*buttonHeight, buttonWidth, buttonHeight), (j+i*inventCols+1).ToString(), "box");
				}
				count++;
			}
		}

		//make the window draggable
		GUI.DragWindow();
	}

	//for toggling the menu 
	public void toggleInventory()
	{
		_displayInventWindow = !_displayInventWindow;
	}

	//used for testing
	void Populate(int x)
	{
		for (int i = 0; i<x ; i++)
		{
			MainPlayer.Inventory.Add(new GameObject());
		}
	}
}
