/*
 * Drives the main menu panel. init makes the audio and the mute icon match the saved Sound
 * preference. Each frame it handles Escape, which quits, and runs the same press, hover and
 * release raycast handling for the listed buttons. doButtonAction maps each button index to one of
 * these: a screen change through menuSelectScript_H, the mute toggle, or opening an external page.
 * The two social pages each grant 1000 keys once, remembered by a PlayerPrefs key.
 */
using UnityEngine;

public class MainScreen_Script : MonoBehaviour {
	public Transform[] buttonTlist;			//it contains all the Button names plus the 3D font names in the ARChive
	public Camera cam;
	public MenuSelect_Script menuSelectScript_H;
	controller_script controller;
	//Temp variables
	ActiveButton activeButton;
	//methods
	void Start () {
		activeButton = null;
		// controller is left unset when no controller object exists in the scene.
		if(GameObject.Find("controller"))
					controller = GameObject.Find("controller").GetComponent<controller_script>();
	}
	
	public void init () {
		// A Sound value of 1 means muted. A missing key reads as 0, so sound starts on.
		if(PlayerPrefs.GetInt("Sound") == 1){
			transform.parent.GetComponent<AudioSource>().volume = 0;
			transform.Find("mute/ON").GetComponent<MeshRenderer>().enabled = false;
		} else{
			transform.parent.GetComponent<AudioSource>().volume = 1;
			transform.Find("mute/ON").GetComponent<MeshRenderer>().enabled = true;
		}
	}
	
	void Update () {
		getButtonClicks(); //get inputs and react to clicks
	}
	
	void getButtonClicks(){	//Handles the touches and clicks of the buttons in the ARChive menu
		int i = 0;
		
		// GetKeyDown fires once per key press, not every frame the key is held.
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit ();
		
		if (Input.GetMouseButtonDown(0)){
			activeButton = null;
			for(i = 0; i < buttonTlist.Length; i ++)
				if(buttonClicked(buttonTlist[i]))
					activeButton = new ActiveButton(buttonTlist[i], buttonTlist[i].parent.localScale, 1, i);
		}
		
		if(activeButton != null){
			if(buttonClicked(activeButton.buttonT))
				activeButton.growScale();
			else
				activeButton.resetScale();
		}
		
		if(Input.GetMouseButtonUp(0) && activeButton != null){
			if(buttonClicked(activeButton.buttonT))
				doButtonAction(activeButton.buttonIndex);
			activeButton.resetScale();
			activeButton = null;
		}
	}
	
	bool buttonClicked(Transform b){
		RaycastHit hitInfo;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hitInfo))
		{
			// Matches by name, so any hit object that shares the button's name counts.
			if (hitInfo.transform.name == b.name)
			{
				return true;
			}
			else
				return false;
		}
		return false;
	}
	
	void doButtonAction(int index){ //buttons placment index are on the GUI->buttonlist
		// Indices 0 and 2 both open the objective screen.
		if(index == 0){ //buttonlist[0]
			print("play");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.objective);
		} else if(index == 1){ //buttonlist[1]
			print("store");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.store);
		} else if(index == 2){ //buttonlist[2]
			print("objective");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.objective);
		} else if(index == 3){ //buttonlist[3]
			print("score");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.stat);
		} else if(index == 4){ //buttonlist[4]
			print("Settings");
			Mute();
		} else if(index == 5){ //buttonlist[5]
			print("facebook");
			Application.OpenURL("https://www.facebook.example/GamePage");
			// Only the presence of the key is checked, so the 1000-key reward is given once for
			// this page.
			if(!PlayerPrefs.HasKey("facebookKeyGiven")){
				controller.addKeys(1000);
				PlayerPrefs.SetString("facebookKeyGiven", "facebookKeyGiven");
			}
		} else if(index == 6){ //buttonlist[6]
			print("Rules");

			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.rules);
		} else if(index == 7){ //buttonlist[7]
			print("pregress");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.progress);
		} else if(index == 8){ //buttonlist[8]
			Application.OpenURL("https://twitter.example/GamePage");
			if(!PlayerPrefs.HasKey("TwitterKeyGiven")){
				controller.addKeys(1000);
				PlayerPrefs.SetString("TwitterKeyGiven", "TwitterKeyGiven");
			}
			print("Twitter");
		} else if(index == 9){ //buttonlist[9]
			Application.OpenURL("http://game.example");
			print("Home");
		}
	}
	
	void Mute(){
		
		// Only a volume of exactly 1 counts as playing; any other value is treated as muted and is
		// set back to 1.
		if(transform.parent.GetComponent<AudioSource>().volume == 1){
			transform.parent.GetComponent<AudioSource>().volume = 0f;
			transform.Find("mute/ON").GetComponent<MeshRenderer>().enabled = false;
			PlayerPrefs.SetInt("Sound",1);
		} else {
			transform.parent.GetComponent<AudioSource>().volume = 1f;
			transform.Find("mute/ON").GetComponent<MeshRenderer>().enabled = true;
			PlayerPrefs.SetInt("Sound",0);
		}
		// Saved immediately so the next init call restores the same mute state.
		PlayerPrefs.Save();
	}
}
