/*
 * Runs a ship viewer whose previous and next actions cycle an index through viewerShips with
 * wraparound. updateShip swaps in that entry's model, loaded from Resources under viewer_ships,
 * shows only its diagram, fills its text and sets the camera's minimum zoom. Selecting a tab
 * enables every other tab and shows only the chosen tab's item. Escape or closeViewer shows the
 * loading object and loads the start scene half a second later.
 */
using UnityEngine;

public class shipswap : MonoBehaviour {
	
	public viewerEntry[] viewerShips;
	
	
	public int currentIndex = 0;
	
	public UILabel shipName;
	public UILabel shipInfo;
	
	public UIButton[] tabs;
	public GameObject[] tabItems;
	
	public float[] shipzooms;
	
	public TextAsset shiptext;
	
	public GameObject loading;
	
	public bool sceneSwitch;
	
	public float timer;
	
	public GameObject currentShip;
	public Transform shipTarget;
	public UIScrollView infoPanel;

	void Awake () {
	}
	
	void Start () {
		sceneSwitch = false;
		updateShip(currentIndex);
		updateTab(0);
		loading.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("escape"))
		{
			closeViewer();
		}
		
		if (sceneSwitch && Time.time >= timer + 0.5f)
		{
			Application.LoadLevel("start");
		}
	}
	
	public void nextShip() {
		currentIndex++;
		if (currentIndex > viewerShips.Length -1){
			currentIndex = 0;
		}
		updateShip(currentIndex);
	}
	public void prevShip() {
		currentIndex--;
		if (currentIndex < 0){
			currentIndex = (viewerShips.Length -1);
		}
		updateShip(currentIndex);

	}
	void updateShip(int index) {
		shipName.text = viewerShips[index].shipName;
		// The old model is destroyed before the new one is created, and the new one is parented
		// under shipTarget so it moves with that transform.
		Destroy(currentShip);
		currentShip = Instantiate(Resources.Load("viewer_ships/"+viewerShips[index].shipFile),shipTarget.position,shipTarget.rotation) as GameObject;
		currentShip.transform.parent = shipTarget;
		foreach (viewerEntry xx in viewerShips)
		{
			xx.shipDiagram.SetActive(false);
		}
		
		viewerShips[index].shipDiagram.SetActive(true);
		// The text is the asterisk-separated section at the same index, so sections must follow
		// viewerShips order; index 2 takes the text after the second asterisk.
		shipInfo.text = myParser(index, shiptext);
		infoPanel.ResetPosition();
		camscript.minzoom = viewerShips[index].shipZoom;
	}
	
	public void updateTab(int tabNum) {
		foreach (UIButton x in tabs)
		{
			x.isEnabled = true;
		}
		
		foreach( GameObject y in tabItems)
		{
			if (y != null)
			{
				y.SetActive(false);
			}
		}
		tabs[tabNum].isEnabled = false;
		if (tabItems[tabNum] != null)
		{
			tabItems[tabNum].SetActive(true);
		}
	}
	
	public void closeViewer() {
		loading.SetActive(true);
		sceneSwitch = true;
		timer = Time.time;
	}
	
	string myParser(int a, TextAsset txt)
	{
		string[] lineArr = txt.text.Split('*');
		return lineArr[a];
	}
}
