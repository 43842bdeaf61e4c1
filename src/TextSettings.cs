using UnityEngine;

public class TextSettings : MonoBehaviour {
	private TextMesh t;
	private string newText;

	private bool changeTextToggle;
	
	//not in use but included just in case
	void Awake() {
	
	}
	
	// Use this for initialization
	void Start () {
		t = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		//commit text to TextMesh if requested.
		if (changeTextToggle == true) {
			Debug.Log("Text applied to "+newText);
			changeTextToggle = false;
			// A null text throws here.
			t.text = newText.ToString();
			Debug.Log("Text "+t.text);
		}

	}
	
	public void updateText(string text) {
		Debug.Log("Text Changed "+text);
		changeTextToggle = true;
		// Only the last text requested before the next Update is applied; earlier requests are
		// overwritten.
		newText = text;
	}
}
