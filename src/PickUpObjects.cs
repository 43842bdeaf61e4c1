using UnityEngine;

public class PickUpObjects : MonoBehaviour {
	private static float catchRange = 50f; // 50 feet in default scene 
	private static float grabRange = 20f; //20 feet in default scene
	
	/// <summary>
	/// Free goes to Attract on a raycast hit with a rigidbody, then to Hold within holdDistance,
	/// then back to Free through Release or the inventory.
	/// </summary>
	private enum HoldState {Free,Attract,Hold,Charge,Release}
	
	private static float holdDistance = 2f; // 2 feet in default scene
	private static float attractSpeed = 50f; //50 t default scene
	
	private int maxChargeForce=50; //define constant
	private int forceChargePerSec=300;	//define constant
	private int minChargeForce;
	
	private HoldState holdState; // an instance of Hold State
	
	private int releaseForce;
	
	//For objects in physics
	private Rigidbody rigid;
	
	//LayerMask to filter the sides we want to be effected
	private LayerMask layerMask = -1;

	private void FixedUpdate ()
	{
		//check if we have any action to take with the grabbed obj
		if(holdState == HoldState.Free)
		{
			//For testing
			if(Input.GetKey("y") || Input.GetMouseButtonUp(0))
			{
				//attempt to grab and object
				RaycastHit hitInfo;
				// Casts from this transform along its forward axis, up to catchRange (50 units).
				if(Physics.Raycast(transform.position,transform.forward,out hitInfo, catchRange))
				{
					if(hitInfo.rigidbody) //if it was able to grab it
					{
						//start moving the object towards the player

						rigid = hitInfo.rigidbody; //store a reference to the rigidbody

						// Fixes the launch force for this grab at the moment it starts.
						releaseForce = minChargeForce; //charge up

						holdState = HoldState.Attract; //and change states
					}
				}
			}
		}
		else if (holdState == HoldState.Attract) //moving towards our hold pos.
		{
			//to avoid having object fly past player, we want to calculate the distance
			//we desire to get to, the distance towards the hold pos. 
			//Then when < holdDistance, we stop, we are in the correct position
			float holdPos = Vector3.Distance(transform.position, rigid.position);
			  
			//So the player position is still constant, the sketchup model has to do exactly
			//what we are doing here which is to move towards it.
			//prevents ballistic curve from gravity
			//to Go towards cam, goto (0,0,-1)
			rigid.velocity = -transform.forward * attractSpeed ;
			 
			// The distance is measured before this step's velocity takes effect. Under 2 units,
			// velocity is cleared and gravity turned off so the object stays put.
			if(holdPos < holdDistance) //arrived at destination
			{

				//reset velocity
				rigid.velocity = Vector3.zero;
				
				//don't have gravity, it fights our movement
				rigid.useGravity = false;
				
				//change states
				holdState = HoldState.Hold;
			}
		}
		else if (holdState == HoldState.Hold)
		{
			//investigate ray, start point & dir.
			Ray newRay = new Ray(transform.position,transform.forward);
			
			// investigate point, distance from ray point
			Vector3 point = newRay.GetPoint(holdDistance);

			//teleport the object to the hold point
			rigid.position = point; 
			
			//do we want to release the object
			if(Input.GetKey("r"))
			{
				// The release itself runs on the next FixedUpdate.
				holdState = HoldState.Release;
			}
			
			//Trying to grab/teleport inventory instantly (for testing)
			if(Input.GetKey("t"))
			{
				//reset state and freeze
				holdState = HoldState.Free;
				
				//reset
				rigid.freezeRotation = false;

				// MainPlayer must be on this object. Gravity stays off for the stored object, and
				// clearing rigid stops the Hold teleport.
				GetComponent<MainPlayer>().addObject(rigid.gameObject);

				//empty
				rigid = null;
			}
		}
		else if (holdState == HoldState.Release)
		{
			//reset state after we send away the wicked object
			releaseObject();
			holdState = HoldState.Free;
		}
	}
	
	/// <summary>
	/// Skips Attract and holds at once. An object already held is launched first.
	/// </summary>
	public void holdObject(GameObject toHold)
	{
		//incase we are currently holding something release it
		if(holdState == HoldState.Hold)
		{
			releaseObject();
		}
		
		//store a reference
		rigid = toHold.rigidbody;
		
		//don't want gravity to fight against us
		rigid.useGravity = false;
		
		//change states
		holdState = HoldState.Hold;
		
	}
	
	/// <summary>
	/// Does nothing when no rigidbody is referenced. Otherwise it restores gravity and launches
	/// along forward at releaseForce.
	/// </summary>
	public void releaseObject()
	{
		//so what do we release? They may have pressed somewhere and no physbjects.
		if(rigid != null)
		{
			rigid.freezeRotation = false;
			
			//release so it responds to gravity
			rigid.useGravity = true;
			
			//release with force 
			rigid.velocity = transform.forward*releaseForce ;
			
			//forget reference to object
			rigid = null ;			
			
		}
	}
}
