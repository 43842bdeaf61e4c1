/*
 * Attaches to a building billboard and shows that building's text, pulled from a fetched HTML
 * page. Start, and later GetInformation, download the page synchronously, cut four strings out of
 * it between start and end markers, and store them in fields that OnGUI draws. Update tracks
 * whether the main camera is within maxDistance. The mouse callbacks move loc between outOfRange,
 * inRange and paused, and a click while close freezes time and mouse look until the Continue
 * button restores them. Whichever of Start and GetInformation runs last decides the text shown.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
public class DisplayBuildingInfo : MonoBehaviour {
	/// <summary>
	/// The mouse enter and exit handlers leave paused unchanged, so moving the pointer off the
	/// building while the panel is open keeps it open.
	/// </summary>
	public enum InPosition{outOfRange,
		inRange,
		paused
	};
	public GUIStyle style;

	public string text;
	public string webPageString;

	public string aboutStart;
	public string aboutEnd;
	public string about;
	
	public string nameStart;
	public string nameEnd;
	public string bldgName;
	
	
	public string deptStart;
	public string deptEnd;
	public string dept;
	

	public string aboutDeptStart;
	public string aboutDeptEnd;
	public string aboutDept;

	public bool proximity;
	public InPosition loc;

	public TextSettings BldgName;
	
	Rect guiBox = new Rect (0,0,Screen.width, Screen.height);

	Rect inPosGuiBox = new Rect (Screen.width/2, Screen.height/2,200,40);

	public float maxDistance = 10;

	/// <summary>
	/// Index of this building's highlight object SelBuilding&lt;n&gt;. It stays -1 unless
	/// InitializeGame selects the building in tour mode.
	/// </summary>
	int lightNumber = -1;
	
	// Use this for initialization
	void Start () {
		ExtractBuildingInformation wb = new ExtractBuildingInformation();
		string urlAddress = "http://campus-info.example/Test.html";

		//Building Name
		nameStart = "<!--Building Name--><h1>";
		nameEnd = "</h1><!--End Building Name-->";

		//About
		aboutStart = "<!--About--><p>";
		aboutEnd = "</p><!--End About-->";
		
		//Dept
		deptStart = "<!--Department--><h1>";
		deptEnd = "</h1><!--End Department-->";

		//AboutDept
		aboutDeptStart = "<!--About Dept--><p>";
		aboutDeptEnd = "</p><!--End About Dept-->";

		Uri address = new Uri(urlAddress);

		WebRequest request = WebRequest.Create(address);

		// GetResponse blocks until the server answers, so the frame that runs Start waits on the
		// network. A failed request throws, and the remaining steps, including the label update,
		// are skipped.
		WebResponse response = request.GetResponse();

		Stream dataStream = response.GetResponseStream();



		wb.readFromFile(ref webPageString, dataStream);

		wb.QueryPortion(webPageString,aboutStart, aboutEnd,ref about);
		wb.QueryPortion(webPageString, nameStart, nameEnd,ref bldgName);
		wb.QueryPortion(webPageString, deptStart, deptEnd, ref dept);
		wb.QueryPortion(webPageString, aboutDeptStart, aboutDeptEnd, ref aboutDept);

		loc = InPosition.outOfRange;

		// The BldgName label is set only here, so text fetched later by GetInformation changes the
		// panel but not this label.
		BldgName = GameObject.Find("/BuildingName").GetComponent<TextSettings>();
		BldgName.updateText(bldgName);
			
	}
	void OnGUI(){
		if(loc == InPosition.inRange && proximity){
					GUI.Box (inPosGuiBox, "Press Mouse click 1");
		}
		if(loc == InPosition.paused){
			GUI.Box(guiBox, " ",style);
			showBuildingInfo();
			// Removes this building's highlight and lowers the remaining count only when a light
			// index was assigned, since -1 means none, and leaves it -1. It then undoes the freeze
			// applied in OnMouseUp.
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+240,200,30),"Continue")){
				Debug.Log("Light Number: " + lightNumber);
				if(lightNumber != -1){
					Destroy(GameObject.Find("SelBuilding" + lightNumber));
					GameObject.Find("GUI").GetComponent<DisplayBuildingCount>().subtractCounter();
					lightNumber = -1;
				}
				Time.timeScale = 1;
				GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled = true;
				loc = InPosition.inRange;
			}
		}

		
		}

	// Update is called once per frame
	void Update () {

		// Update runs even while Time.timeScale is 0, so proximity keeps updating while the panel
		// is open.
		if (Vector3.Distance(transform.position, GameObject.Find("Main Camera").transform.position) > maxDistance){
			proximity = false;
		}
		else{
			proximity = true;
		}
	}
	public void OnMouseEnter(){
		if (loc != InPosition.paused)
			loc = InPosition.inRange;
		Debug.Log("Enter");
	}
	public void OnMouseExit(){
		Debug.Log("Exit");
		if (loc != InPosition.paused)
			loc = InPosition.outOfRange;
	}
	public void OnMouseUp(){
		Debug.Log ("Up");
		// Clicks from farther than maxDistance are ignored. Within range the building is paused
		// even if loc is not inRange, since proximity alone satisfies the next test.
		if(!proximity)
			return;
		if(loc == InPosition.inRange || proximity){
			loc = InPosition.paused;
			GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled = false;
			Time.timeScale = 0;
		}
	}
	
	public void showBuildingInfo(){
		GUI.Label(new Rect(Screen.width/2-450, Screen.height/2-250, 200,30), bldgName);
		GUI.Label(new Rect(Screen.width/2-450, Screen.height/2-210, 700, 100), about);
		GUI.Label(new Rect(Screen.width/2-450, Screen.height/2-100, 200, 30),dept);
		GUI.Label(new Rect(Screen.width/2-450, Screen.height/2-60, 210, 50), aboutDept);

	}

	public void setBillBoardLight(int i){
		lightNumber = i;
	}
	/// <summary>
	/// Does the same fetch and extraction as Start, but with markers supplied by the caller.
	/// InitializeGame.setBillboardTags calls it once per billboard with markers built from the
	/// billboard's name, and it resets loc to outOfRange.
	/// </summary>
	public void GetInformation(string tagStart, string tagEnd, string tagAboutStart, string tagAboutEnd, string tagDeptStart, string tagDeptEnd, string tagADStart, string tagADEnd){
		
		ExtractBuildingInformation wb = new ExtractBuildingInformation();
		string urlAddress = "http://campus-info.example/Test.html";
		
		//Building Name
		nameStart = tagStart;
		nameEnd = tagEnd;
		
		//About
		aboutStart = tagAboutStart;
		aboutEnd = tagAboutEnd;
		
		//Dept
		deptStart = tagDeptStart;
		deptEnd = tagDeptEnd;
		
		//AboutDept
		aboutDeptStart = tagADStart;
		aboutDeptEnd = tagADEnd;

		Uri address = new Uri(urlAddress);
		
		WebRequest request = WebRequest.Create(address);
		
		WebResponse response = request.GetResponse();
		
		Stream dataStream = response.GetResponseStream();
		
		
		
		wb.readFromFile(ref webPageString, dataStream);
		
		wb.QueryPortion(webPageString,aboutStart, aboutEnd,ref about);
		wb.QueryPortion(webPageString, nameStart, nameEnd,ref bldgName);
		wb.QueryPortion(webPageString, deptStart, deptEnd, ref dept);
		wb.QueryPortion(webPageString, aboutDeptStart, aboutDeptEnd, ref aboutDept);
		
		loc = InPosition.outOfRange;
	}
}
