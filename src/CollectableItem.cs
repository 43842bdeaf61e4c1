using UnityEngine;

public class CollectableItem : MonoBehaviour {
	//Public
	public void storeItem()
	{
		//Store in Main Player's Inventory
		transform.parent = GameObject.Find("Main Camera").transform;
		
		//Increase objects in inventory
		GameObject.Find("GUI").GetComponent<ItemCount>().addItem();
		
		//Reset PhysicsObject components
		transform.renderer.enabled = false;
		// Kinematic and without gravity, the carried item moves with the camera instead of falling
		// or being pushed.
		transform.rigidbody.useGravity = false;
		transform.rigidbody.isKinematic = true;
		// As a trigger, the hidden item does not block the player or other colliders.
		transform.collider.isTrigger = true;
		
		//Store transform in local position
		transform.localPosition = Vector3.zero;
	}
	
	public void releaseItem()
	{
		//Reduce objects in inventory
		GameObject.Find("GUI").GetComponent<ItemCount>().subtractItem();
		
		//Set the PhysicsObject components
		transform.renderer.enabled = true;
		transform.rigidbody.useGravity = true;
		transform.rigidbody.isKinematic = false;
		transform.collider.isTrigger = false;
		
		//Store transform in local position
		transform.localPosition = Vector3.forward * 20f;
		// Local position is set before unparenting, so it is measured in camera space: 20 units in
		// front of the camera.
		transform.parent = null;
	}
}
