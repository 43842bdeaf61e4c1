/*
 * Turns this object's camera into an overhead orthographic minimap. The map follows the Main
 * Camera's x and z at a fixed height and draws over it in a screen corner, and toggleMap hides and
 * shows it.
 */
using UnityEngine;

public class MapControl : MonoBehaviour
{
	private Transform Target;
    public Terrain MapTerrain;
    private bool displayMap;
    
    private Rect camview;
    private Camera myCamera;

	void Start()
	{
		
        Target = GameObject.Find("Main Camera").transform;
        transform.position = new Vector3(Target.position.x, Target.position.y + 40, Target.position.z);
        camera.orthographic = true;
        camera.orthographicSize = 80;
        // One depth above the main camera makes the map render after it, so it appears on top.
        camera.depth = Target.camera.depth+1;
        camera.pixelRect = new Rect(Screen.width*0.8f, Screen.height*0.7f, Screen.width*0.18f, Screen.height*0.28f);
        displayMap = true;
    }
	
    void LateUpdate()
    {
        // Height stays at the value set in Start; only x and z track the target.
        transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
    }
    
	public void toggleMap()
	{
		camera.enabled = !camera.enabled;
		if(!displayMap)
		{
        	displayMap = true;
        	ShowMap();
        }
        else
        	displayMap = false;
    }
	
    void ShowMap()
    {
		float camx = Screen.width*0.7f;
		float camy = Screen.height*0.7f;
		float camw = Screen.width*0.28f;
		float camh = Screen.height*0.28f;
        camview = new Rect(camx, camy, camw, camh);
        camera.pixelRect = camview;
    }
}
