/*
 * Holds a static list of collected objects that every instance shares. addObject(GameObject)
 * stores the item and lists it. selectObject releases the item and hands it to PickUpObjects, but
 * it stays in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainPlayer : MonoBehaviour {
	private static List<GameObject> _inventory = new List<GameObject>();
	public static List<GameObject> Inventory
	{
		get { return _inventory; }
	}
	
	public void addObject(GameObject toAdd)
	{
		toAdd.GetComponent<CollectableItem>().storeItem();
		Inventory.Add(toAdd);
	}
	
	/// <summary>
	/// Unlike the other overload, this one skips storeItem, so the object keeps its current physics
	/// and visibility.
	/// </summary>
	public void addObject(GameObject toAdd, int index)
	{
		Inventory.Insert(index, toAdd);
	}
	
	public void remObject(int index)
	{
		Inventory.RemoveAt(index);
	}
	
	public void dumpInventory()
	{
		// Iterates over a copy, because removing from the list being enumerated would throw.
		foreach(GameObject obj in Inventory.ToArray())
		{
			Inventory.Remove(obj);
		}
	}
	
	public void printObjects()
	{
		int count = 1;
		foreach(GameObject obj in Inventory)
		{
			Debug.Log("Object " + count + ":  " + obj.name);
			count++;
		}
	}
	
	public void selectObject(int index)
	{
		GameObject it = Inventory[index];
		it.GetComponent<CollectableItem>().releaseItem();
		gameObject.GetComponent<PickUpObjects>().holdObject(it);
	}
	
	public void enableView()
	{
		GetComponent<MouseLook>().enabled = true;
		GetComponent<CharacterMotor>().enabled = true;
	}
	
	public void disableView()
	{
		GetComponent<MouseLook>().enabled = false;
		GetComponent<CharacterMotor>().enabled = false;
	}
}
