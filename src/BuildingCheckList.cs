/*
 * Keeps a list of building names and one found flag per building; initBillboard must run before
 * appendBuilding, because the list starts null.
 */
using UnityEngine;
using System.Collections.Generic; //Give us List

public class BuildingCheckList : MonoBehaviour {

	private List<string> billboard;
	private int buildingCount;
	private bool[] isFound;
	private bool VRTour = true; 

	void OnGUI()
	{
	}

	public void initBillboard()
	{
		billboard = new List<string>();
	}

	public void appendBuilding(string bldg)
	{
		billboard.Add (bldg);
	}

	public void setBuildingCount(int bldgC)
	{
		buildingCount = bldgC;
		VRTour = true;

		// A new array replaces any earlier one, so every flag restarts at false.
		isFound = new bool[buildingCount];
		for(int i = 0; i < buildingCount; i++)
		{
			isFound[i] = false;
		}
	}
}
