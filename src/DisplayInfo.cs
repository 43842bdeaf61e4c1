/*
 * Each GUI pass casts a ray up to 150 units along this object's facing and boxes the hit object's
 * name if it is tagged Buildings or Collectable.
 */
using UnityEngine;

public class DisplayInfo : MonoBehaviour {
	private float rayDist = 150f;
	/// <summary>
	/// The 150-wide box is centred horizontally: for a 1024-wide screen, x is 512 minus 75, which
	/// is 437.
	/// </summary>
	private Rect displayNameRect = new Rect(Screen.width/2-75,10f,150f,30f);
	
	private void OnGUI()
	{	
		RaycastHit hit;
		
		if(Physics.Raycast(transform.position, transform.forward, out hit, rayDist))
		{
			if(hit.transform.tag == "Buildings")
			{
				GUI.Box(displayNameRect, hit.transform.name);
			}
			else if(hit.transform.tag == "Collectable")
			{
				GUI.Box(displayNameRect, hit.transform.name);
			}
		}
	}
}
