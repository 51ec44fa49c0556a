/*
 * Builds the game-over panel and handles its buttons. Each call to init shows an interstitial ad
 * and writes the distance and key totals into text meshes. It then lights the star icons and
 * places the background and share buttons according to how the run ended. Every frame,
 * getButtonClicks raycasts from the pointer: a press picks a listed button, the button grows while
 * the pointer stays on it, and releasing over it runs doButtonAction for that button's index. The
 * controller, pluginManager and starsCollected values set in init are later read by
 * doButtonAction, so sharing does nothing until init has found a PluginManager.
 */
using UnityEngine;
using ChartboostSDK;

public class DeathScreen_Script : MonoBehaviour {
	public Transform[] buttonTlist;			//it contains all the Button names plus the 3D font names in the ARChive
	public TextMesh[] TextTlist;
	public Camera cam;
	public InGameMenuSelect_Script menuSelectScript_H;
	//Temp variables
	ActiveButton activeButton;
	public controller_script controller;
	PluginManager pluginManager;
	int starsCollected;
	public Texture2D starOn;
	public Texture2D starOff;
	//methods
	void Start () {
		activeButton = null;
		FacebookCombo.init();
	}
	public void init () {
		Chartboost.showInterstitial(CBLocation.GameOver);
		print("death INIT");
		if(GameObject.Find("controller")){
			controller = GameObject.Find("controller").GetComponent<controller_script>();
			pluginManager = GameObject.Find("PluginManager").GetComponent<PluginManager>();
			// The cast truncates rather than rounds, so a distance of 1234.9 is shown as "1234".
			TextTlist[1].text = "" + (int)GameController_script.instance.distance;
			// The key target is half of distanceToRun, divided as a float, so 3000 shows "/1500"
			// and 3001 shows "/1500.5".
			TextTlist[2].text = "" + GameController_script.instance.star + "/" + (controller.distanceToRun/2f);
			// Kept here so the share messages in doButtonAction can quote the stars for the
			// current level.
			starsCollected = controller.selectedRunner.levelStars[controller.Level];
			setStars(controller.selectedRunner, controller.Level);
			// When KilledByObs is set, BG3 replaces BG2, the share buttons are moved to y 50, and
			// both star groups are moved to x 50; the other branch puts them at y -3 and x 0.
			if(controller.KilledByObs){
				transform.Find("BG_gui/BG2").GetComponent<MeshRenderer>().enabled = false;
				transform.Find("BG_gui/BG3").GetComponent<MeshRenderer>().enabled = true;
				transform.Find("Twitter").localPosition = new Vector3(2.2f, 50, 0);
				transform.Find("facebook").localPosition = new Vector3(-2.2f, 50, 0);
				transform.Find("StarGroup").localPosition = new Vector3(50, transform.Find("StarGroup").localPosition.y, 0);
				transform.Find("Stars").localPosition = new Vector3(50, transform.Find("Stars").localPosition.y, 0);
			} else {
				transform.Find("BG_gui/BG2").GetComponent<MeshRenderer>().enabled = true;
				// Only this branch checks that BG3 exists before using it.
				if(transform.Find("BG_gui/BG3"))
					transform.Find("BG_gui/BG3").GetComponent<MeshRenderer>().enabled = false;
				transform.Find("Twitter").localPosition = new Vector3(2.2f, -3, 0);
				transform.Find("facebook").localPosition = new Vector3(-2.2f, -3, 0);
				transform.Find("StarGroup").localPosition = new Vector3(0, transform.Find("StarGroup").localPosition.y, 0);
				transform.Find("Stars").localPosition = new Vector3(0, transform.Find("Stars").localPosition.y, 0);
			}
		}else{
			TextTlist[1].text = "" + (int)GameController_script.instance.distance;
			TextTlist[2].text = "" + GameController_script.instance.star + "/" + 2000;
			setStars(null,  2);
		}
	}
	
	void Update () {
		getButtonClicks(); //get inputs and react to clicks
	}
	
	void getButtonClicks(){	//Handles the touches and clicks of the buttons in the ARChive menu
		int i = 0;
		if (Input.GetMouseButtonDown(0)){
			// Each new press drops the previous selection. If several list entries match, the last
			// one in the list wins.
			activeButton = null;
			for(i = 0; i < buttonTlist.Length; i ++)
				if(buttonClicked(buttonTlist[i]))
					activeButton = new ActiveButton(buttonTlist[i], buttonTlist[i].parent.localScale, 1, i);
		}
		// Checked every frame while a button is held, so dragging off it shrinks it back and
		// dragging on again regrows it.
		if(activeButton != null){
			if(buttonClicked(activeButton.buttonT))
				activeButton.growScale();
			else
				activeButton.resetScale();
		}
		
		if(Input.GetMouseButtonUp(0) && activeButton != null){
			// The action fires only if the release is still over the pressed button. Scale and
			// selection are cleared either way.
			if(buttonClicked(activeButton.buttonT))
				doButtonAction(activeButton.buttonIndex);
			activeButton.resetScale();
			activeButton = null;
		}
	}
	
	/// <summary>
	/// Casts a ray from cam through the mouse position. It returns true only when the nearest hit
	/// is this exact transform, compared by instance ID, so any collider in front of the button or
	/// a miss gives false.
	/// </summary>
	bool buttonClicked(Transform b){
		RaycastHit hitInfo;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hitInfo))
		{
			if (hitInfo.transform.GetInstanceID() == b.GetInstanceID())
			{
				return true;
			}
			else
				return false;
		}
		return false;
	}
	
	void doButtonAction(int index){ //buttons placment index are on the hud->buttonlist
		print("Button Clicks");
		if(index == 0){ //restart
			print("Restart");
			// KilledByObs is set to true before either reload, but only when a controller was
			// found in init.
			if(controller != null)
				controller.KilledByObs = true;
			Application.LoadLevel(Application.loadedLevel); //restart the game
		}
		if(index == 1){ //main
			print("main");
			if(controller != null)
				controller.KilledByObs = true;
			// Loads the scene at build index 1, while restart reloads whichever scene is currently
			// loaded.
			Application.LoadLevel(1); //restart the game
		}
		if(index == 2){ //facebook
			print("FaceBook");
			if(pluginManager != null)
				pluginManager.PostFacebookMessage("Collected "+ GameController_script.instance.star + " keys and earned "+starsCollected+" stars.");
		}
		if(index == 3){ //twitter
			print("Twitter");
			if(pluginManager != null)
				pluginManager.PostTwitterMessage("Collected "+ GameController_script.instance.star + " keys and earned "+starsCollected+" stars");
		}
	}
	
		/// <summary>
		/// With a null runner all three stars are lit. Otherwise all three are turned off first,
		/// then the first levelStars[l] are lit; for example, 2 stars leaves star1 and star2 on and
		/// star3 off.
		/// </summary>
		void setStars(runner r, int l){
		
		if(r == null){
			for(int i = 0; i < 3; i++){
				transform.Find("StarGroup/star"+(i+1)).GetComponent<MeshRenderer>().material.mainTexture = starOn;
			}
			return;
		}
		transform.Find("StarGroup/star1").GetComponent<MeshRenderer>().material.mainTexture = starOff;
		transform.Find("StarGroup/star2").GetComponent<MeshRenderer>().material.mainTexture = starOff;
		transform.Find("StarGroup/star3").GetComponent<MeshRenderer>().material.mainTexture = starOff;
		for(int i = 0; i < r.levelStars[l]; i++){
			transform.Find("StarGroup/star"+(i+1)).GetComponent<MeshRenderer>().material.mainTexture = starOn;
		}
	}
}
