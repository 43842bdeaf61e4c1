/*
 * Sets up a play session after the menu. Start reads the mode that the menu stored in Mode.txt. It
 * then either spawns the six scavenger items at random spawn points and starts the scavenger
 * components, or reads the selected buildings from BuildSelInfo.txt, keeps only their highlights
 * and starts the tour timer. In both modes the spawn points are removed and every billboard is
 * told to fetch its own text. Index i means the same building in billboardName, building, the
 * selection file and SelBuilding<i>.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
public class InitializeGame : MonoBehaviour {
	public enum Mode{SCAVENGER,TOUR,NONE};//enum to hold which mode to start the game on if 2 then neither
	public Mode gameMode = Mode.NONE;
	/// <summary>
	/// One per billboard name, building menu entry and line of the selection file.
	/// </summary>
	private const int BUILDING_COUNT = 16;
	private bool toggleMode;
	/// <summary>
	/// Start appends item1 to item6, so the items[0] to items[5] read by spawnItems are these six
	/// only if the list is empty beforehand.
	/// </summary>
	public List<Transform> items;
	public Transform item1;
	public Transform item2;
	public Transform item3;
	public Transform item4;
	public Transform item5;
	public Transform item6;
	private bool[] building;
	private string[] billboardName;
	private string textFile;
	private int buildingCount;
	
	private string[] nameStart;
	private string[] nameEnd;
	
	private string[] aboutStart;
	private string[] aboutEnd;
	
	private string[] deptStart;
	private string[] deptEnd;
	
	private string[] aboutDeptStart;
	private string[] aboutDeptEnd;

	#region SpawnPoint Specific Variables

	private int sector;
	private int point;

	/// <summary>
	/// spC1 to spC5 record which sectors already received an item. spCounter turns true the second
	/// time an already used sector is drawn.
	/// </summary>
	private bool spCounter;
	private bool spC1;
	private bool spC2;
	private bool spC3;
	private bool spC4;
	private bool spC5;


	private int generateSector;
	private int generatePoint;
	#endregion

	// Use this for initialization
	void Start () {
		// Time.timeScale survives scene loads, so a 0 left over from a pause would otherwise
		// freeze this scene.
		Time.timeScale = 1;
		GameObject.Find("Main Camera").GetComponent<MainPlayer>().dumpInventory();

		textFile = "BuildSelInfo.txt";

		#region Variable Initialization
		building = new bool[BUILDING_COUNT];//boolean array based on the data grabbed from the menu processing file
		billboardName = new string[BUILDING_COUNT];
		billboardName[0] = "AnsariBillboard";
		billboardName[1] = "ClarkAdminBillboard";
		billboardName[2] = "FradsenHumBillboard";
		billboardName[3] = "GretchellBillboard";
		billboardName[4] = "RossBillboard";
		billboardName[5] = "JonesBillboard";
		billboardName[6] = "LaxaltEngineeringBillboard";
		billboardName[7] = "LaxaltMineralResearchBillboard";
		billboardName[8] = "LincolnBillboard";
		billboardName[9] = "MacMinesBillboard";
		billboardName[10] = "MackeyScienceBillboard";
		billboardName[11] = "MorrilBillboard";
		billboardName[12] = "TravisBillboard";
		billboardName[13] = "SchulichLecHallBillboard";
		billboardName[14] = "SEMBillboard";
		billboardName[15] = "SocialScienceBillboard";

		spCounter = false;
		spC1 = false;
		spC2 = false;
		spC3 = false;
		spC4 = false;
		spC5 = false;
		
		System.Random rndNum = new System.Random();
		
		items.Add(item1);
		items.Add(item2);
		items.Add(item3);
		items.Add(item4);
		items.Add(item5);
		items.Add(item6);

		generateSector = 0;
		generatePoint = 0;
		
		#endregion
		
		#region Extract Mode
		StreamReader wf = new StreamReader("Mode.txt");
		
		string line = wf.ReadLine();
		
		wf.Close();
		
		// Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException on
		// other text. Menu writes "true" for the scavenger hunt and "false" for the tour.
		if(Convert.ToBoolean(line))
			gameMode = Mode.SCAVENGER;
		else{
			gameMode = Mode.TOUR;
		}
		#endregion
		switch (gameMode){
		case Mode.TOUR:
			toggleMode = false;
			InitializeVirtualTour();
			break;
		case Mode.SCAVENGER:
			toggleMode = true;
			InitializeScavengerHunt(rndNum);
			break;
		default:
			Debug.Log("None was initialized");
			break;
		}
		setControls();
		// Runs in both modes. Each of the 16 billboards fetches the page again with its own
		// markers.
		setBillboardTags();
	}
	
	private void InitializeScavengerHunt(System.Random rand){
		Debug.Log ("Scavenger Hunt Mode Initialized");
		spawnItems(rand);
		GameObject.Find("GUI").GetComponent<ItemCount>().activateGameComp();
		GameObject.Find("GUI").GetComponent<RecordCheck>().initializeComponent();
		GameObject.Find("GUI").GetComponent<ScavengerTimer>().initializeTimer();
		destroyLights();
		destroySpawnPoints();
	}
	
	private void InitializeVirtualTour(){
		Debug.Log ("Virtual Tour Mode Initialized");
		#region Extract Selected Buildings
		
		string[] line = new string[] {"zero","one"};
		ExtractBuildingInformation rw = new ExtractBuildingInformation();
		// The loop below fills building by line position, so the file needs one boolean per line
		// and no more than BUILDING_COUNT lines. A line that is not true or false throws
		// FormatException.
		rw.readFileByLine(ref line, textFile); 
		
		for(int i=0; i < line.Length; i++){
			building[i] = Convert.ToBoolean(line[i]);
		}
		#endregion
		
		GameObject.Find("GUI").GetComponent<TourTimer>().initializeTimer();
		Debug.Log("Timer initialized");
		#region Initialize Selected Buildings
		initSelectedBuildings();
		#endregion
		destroySpawnPoints();
	}

	private void spawnItems(System.Random rand){
		Debug.Log("spawnItems function initiated");

		for(int j= 0; j < 6; j++){
			//Assigns random sector number between 1 and 5
			generateSector = rand.Next(1,6);
			//Assigns random spawn point between 1 and 6
			generatePoint = rand.Next(1,7);//generates point

			// Spawn point names run from 1 to 30 as point + 6 * (sector - 1), so sector 3, point 2
			// gives SpawnPoint14. When the drawn sector is already used and spCounter is set, the
			// sector is redrawn until it differs, and the redrawn sector is the one used in the
			// name.
			switch(generateSector){
			case 1:
				if(spC1 && spCounter){
					while (generateSector == 1){
						generateSector = rand.Next(1,6);
					}
				}
				if(spC1 && !spCounter){spCounter = true;}
				if(!spC1){spC1 = true;}
				Instantiate(items[j], GameObject.Find("SpawnPoint" + (generatePoint + 6 * (generateSector - 1))).transform.position, Quaternion.identity);
				break;
				
			case 2:
				if(spC2 && spCounter){
					while (generateSector == 2){
						generateSector = rand.Next(1,6);
					}
				}
				if(spC2 && !spCounter){spCounter = true;}
				if(!spC2){spC2 = true;}
				Instantiate(items[j], GameObject.Find("SpawnPoint" + (generatePoint + 6 * (generateSector - 1))).transform.position, Quaternion.identity);
				break;

			case 3:
				if(spC3 && spCounter){
					while (generateSector == 3){
						generateSector = rand.Next(1,6);
					}
				}
				if(spC3 && !spCounter){spCounter = true;}
				if(!spC3){spC3 = true;}
				Instantiate(items[j], GameObject.Find("SpawnPoint" + (generatePoint + 6 * (generateSector - 1))).transform.position, Quaternion.identity);
				break;

			case 4:
				if(spC4 && spCounter){
					while (generateSector == 4){
						generateSector = rand.Next(1,6);
					}
				}
				if(spC4 && !spCounter){spCounter = true;}
				if(!spC4){spC4 = true;}
				Instantiate(items[j], GameObject.Find("SpawnPoint" + (generatePoint + 6 * (generateSector - 1))).transform.position, Quaternion.identity);
				break;

			case 5:
				if(spC5 && spCounter){
					while (generateSector == 5){
						generateSector = rand.Next(1,6);
					}
				}
				if(spC5 && !spCounter){spCounter = true;}
				if(!spC5){spC5 = true;}
				Instantiate(items[j], GameObject.Find("SpawnPoint" + (generatePoint + 6 * (generateSector - 1))).transform.position, Quaternion.identity);
				break;
			}
			Debug.Log("Item " + j + " is in sector " + generateSector + " spawnpoint " + generatePoint + ".");
		}
	}

	private void destroySpawnPoints(){
		// The 30 matches five sectors of six spawn points each.
		for(int i = 1; i <= 30; i++){
			Destroy( GameObject.Find("SpawnPoint" + i));
		}
		Destroy (GameObject.Find("ScavengerHuntItems"));
		Debug.Log ("All SpawnPoints destroyed!");
	}
	
	private void destroyLights(){
		
		// Scavenger mode uses no highlights, so SelBuilding0 to SelBuilding17 are all removed.
		for(int i = 0; i < 18; i++){
			Destroy(GameObject.Find("SelBuilding" + i));
		}
		Debug.Log ("Lights Destroyed");
	}
	
	
	/// <summary>
	/// Selected buildings keep their highlight and receive its index, so DisplayBuildingInfo can
	/// remove it on Continue; the others lose theirs. SelBuilding16 and SelBuilding17 have no
	/// building entry and are always removed. buildingCount starts at 0 as a field and counts the
	/// kept buildings: selecting indices 2 and 5 sets the counter to 2, and each Continue on a
	/// highlighted building lowers it by one.
	/// </summary>
	private void initSelectedBuildings(){
		
		for(int i = 0; i < BUILDING_COUNT; i++){
			if(building[i]){
				GameObject.Find(billboardName[i]).GetComponent<DisplayBuildingInfo>().setBillBoardLight(i);
				buildingCount++;
			}
			else{
				Destroy(GameObject.Find("SelBuilding" + i));
			}
		}
		Debug.Log("Building Count: " + buildingCount);
		Destroy(GameObject.Find("SelBuilding16"));
		Destroy(GameObject.Find("SelBuilding17"));
		GameObject.Find("GUI").GetComponent<DisplayBuildingCount>().setCounter(buildingCount);
	}
	
	private void setControls(){
		if(toggleMode){
		}
	}
	
	/// <summary>
	/// For a billboard name N, the name is taken from between "&lt;!--N--&gt;&lt;h1&gt;" and
	/// "&lt;/h1&gt;&lt;!--End N--&gt;". The about, department and department-about markers insert
	/// "About ", "Department " and "About Dept " before N.
	/// </summary>
	private void setBillboardTags(){
		
		for(int i = 0; i < BUILDING_COUNT; i++){
			GameObject.Find(billboardName[i]).GetComponent<DisplayBuildingInfo>().GetInformation(
				"<!--" + billboardName[i] + "--><h1>",
				"</h1><!--End " + billboardName[i] + "-->",
				"<!--About " + billboardName[i] + "--><p>",
				"</p><!--End About " + billboardName[i] + "-->",
				"<!--Department " + billboardName[i] + "--><h1>",
				"</h1><!--End Department " + billboardName[i] + "-->",
				"<!--About Dept " + billboardName[i] + "--><p>",
				"</p><!--End About Dept " + billboardName[i] + "-->");
		}
	}
}
