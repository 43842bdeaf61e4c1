using UnityEngine;
using System.Collections.Generic; //Give us List

public class MyControls : MonoBehaviour {

	public bool flashlightView = false;
	private float normalView = 40;
	private float zoomView = 15;
	// Each button as it was at the last physics step, so that a held button toggles only once.
	private bool inventoryHeld;
	private bool disableViewHeld;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		

		// GetButton is true for every physics step the button is held, not only the first.
		if (Input.GetButton("Flashlight Enable")) 
		{
		}

		//Tell InventGUI to toggle inventory
		if (Input.GetButton("Inventory Enable") && !inventoryHeld)
		{
			Debug.Log ("Inventory Enable button pressed...");
	
			//find the other script

			InventoryGUI i = GetComponent<InventoryGUI>();
			i.toggleInventory();
		}
		inventoryHeld = Input.GetButton("Inventory Enable");

		if (Input.GetButton("DisableView") && !disableViewHeld)
		{
			MouseLook mouseLook = GetComponent<MouseLook> ();
			CharacterMotor c = GetComponent<CharacterMotor> ();

			mouseLook.enabled = !mouseLook.enabled;
			c.enabled = !c.enabled; 
		}
		disableViewHeld = Input.GetButton("DisableView");
	}
}
