/*
 * Runs the in-game HUD: a distance popup every 250 m, a pause button, and three powerup buttons.
 * Start must run first, because it finds the game controller, the player and the optional
 * controller, and then stacks the powerup buttons. Buttons can be pressed only while their
 * buttonsEnabled flag is set. The two timed powerups clear that flag for the length of their
 * countdown coroutine. The double-life button clears it when used and gets it back only through
 * the public resetDoubleLife. Each use decrements and saves the controller's powerup count, then
 * restacks the buttons so that empty ones move out of the column.
 */
using UnityEngine;
using System.Collections;

public class Hud_Script : MonoBehaviour {
	public Transform[] buttonTlist;			//it contains all the Button names plus the 3D font names in the ARChive
	public Camera cam;
	/// <summary>
	/// Seconds per powerup index. Powerup index i belongs to button i+1 in buttonTlist.
	/// </summary>
	float[] powerUpDurations = new float[3] {10f, 10f, 1f};
	/// <summary>
	/// Parallel to buttonTlist, one flag per button; the pointer cannot select a button whose flag
	/// is false.
	/// </summary>
	bool[] buttonsEnabled;
	
	public InGameMenuSelect_Script menuSelectScript_H;
	//Temp variables
	ActiveButton activeButton;
	
	TextMesh distanceText;
	Animation distanceNotifAnim;
	
	GameController_script gameController;
	controller_script controller;
	PlayerMovements PlayerMovements_H;
	
	/// <summary>
	/// The last milestone shown. It keeps the popup from replaying every frame while the distance
	/// still rounds up to the same value.
	/// </summary>
	float distanceDisplayed;
	//methods
	void Start () {
		activeButton = null;

		Transform scoreUi = transform.Find("scoreHudGroup/Plane"); //has the animation
		
		buttonsEnabled = new bool[buttonTlist.Length];
		for(int i = 0; i < buttonsEnabled.Length; i ++)
			buttonsEnabled[i]= true;

		distanceNotifAnim = scoreUi.GetComponent<Animation>();
		distanceText = scoreUi.GetChild(0).GetComponent<TextMesh>(); //child of the green tile holding the score
		gameController = GameObject.Find("GameController").GetComponent<GameController_script>();
		PlayerMovements_H = GameObject.Find("player").GetComponent<PlayerMovements>();
		// When no controller object exists, powerup counts are never decremented or saved, and
		// stackPowerUps leaves the buttons where they are.
		if(GameObject.Find("controller")){
			controller = GameObject.Find("controller").GetComponent<controller_script>();
		} else {
			controller = null;
		}
		stackPowerUps ();
	}
	
	public void init(){
		
	}
	
	void Update () {
		getButtonClicks(); //get inputs and react to clicks
		
	}
	
	void getButtonClicks(){	//Handles the touches and clicks of the buttons in the ARChive menu
		int i = 0;
		// The distance is rounded up. For example, 499.2 becomes 500, which is a multiple of 250,
		// so "500m" plays once. At the start, 0 matches the initial distanceDisplayed of 0, so
		// nothing plays.
		if(Mathf.CeilToInt(gameController.distance) %250 == 0 && Mathf.CeilToInt(gameController.distance) != distanceDisplayed){
			distanceDisplayed = Mathf.CeilToInt(gameController.distance);
			distanceText.text = "" + Mathf.CeilToInt(gameController.distance) + "m";
			distanceNotifAnim.Play();
		}

		if (Input.GetMouseButtonDown(0)){
			activeButton = null;
			// A disabled button is skipped even when the pointer is on it.
			for(i = 0; i < buttonTlist.Length; i ++)
				if(buttonClicked(buttonTlist[i]) && buttonsEnabled[i])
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
	
	/// <summary>
	/// Matches by name, so any hit object with the same name as the button counts as a click on it.
	/// </summary>
	bool buttonClicked(Transform b){
		RaycastHit hitInfo;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hitInfo))
		{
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
		if(index == 0){ //pause
			print("pasue");
			// The game is paused before the pause screen is shown.
			GameController_script.instance.pauseGame();
			menuSelectScript_H.changeScreen(InGameMenuSelect_Script.Screens.pause);
		}
		if(index == 1){ //powerUp1
			print("Magnet PowerUp ");
			// Buttons 1 and 2 pass powerup indices 0 and 1. These also index powerUpDurations and
			// powerupCount.
			UsePowerUp(index-1);
		}
		if(index == 2){ //powerUp2
			print("giant PowerUp ");
			UsePowerUp(index-1);
		}
		// Double life starts no countdown. Its button stays disabled and its timer bar stays full
		// until resetDoubleLife is called.
		if(index == 3){ //powerUp3
			print("DoubleLife PowerUp");
			toggleButton(index);
			if(controller != null){
				controller.powerupCount[index-1]--;
				controller.savePowerups();
			}
			PlayerMovements_H.activatePowerUp(index-1);
			Transform timer = buttonTlist[index].parent.Find("Timer");
			timer.localScale = new Vector3(1,1,1);
			timer.Find("TimerFrame").GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(1,1);
			stackPowerUps();
		}
	}
	/// <summary>
	/// Activates the powerup, starts its countdown, then spends and saves one count. If the count
	/// drops to 0, the restack moves the button to y 50 while its timer is still running.
	/// </summary>
	void UsePowerUp(int PowerupIndex){
		PlayerMovements_H.activatePowerUp(PowerupIndex);
		startTimer(PowerupIndex);
		if(controller != null){
			controller.powerupCount[PowerupIndex]--;
			controller.savePowerups();
		}
		stackPowerUps();
	}
	/// <summary>
	/// Places each button that still has uses in a column starting at y 13, 2.5 apart, and moves
	/// empty ones to y 50. For example, counts {2,0,1} put button 1 at 13, button 2 at 50 and
	/// button 3 at 10.5.
	/// </summary>
	void stackPowerUps(){
		float yLocation = 13;
		if(controller != null){
		for(int i = 0; i < 3; i++){
			Vector3 location = buttonTlist[i+1].parent.localPosition;
			if(controller.powerupCount[i] != 0){
				location.y = yLocation;
				yLocation -= 2.5f;
			} else
				location.y = 50;
			buttonTlist[i+1].parent.localPosition = location;
			buttonTlist[i+1].parent.Find("Count").GetComponent<TextMesh>().text = ""+controller.powerupCount[i];
		}
		}
	}
	/// <summary>
	/// Undoes the double-life activation in doButtonAction: it re-enables button 3, deactivates
	/// powerup 2 and collapses the timer bar to zero width.
	/// </summary>
	public void resetDoubleLife(){
		toggleButton(3);
		PlayerMovements_H.deActivatePowerUp(2);
		Transform timer = buttonTlist[3].parent.Find("Timer");
		timer.localScale = new Vector3(0,1,1);
		timer.Find("TimerFrame").GetComponent<MeshRenderer>().material.mainTextureScale = new Vector2(0,1);
	}
	/// <summary>
	/// The flag is flipped, not set, so each disable must be matched by exactly one enable.
	/// </summary>
	void toggleButton(int i){
		buttonsEnabled[i] = !buttonsEnabled[i];
	}
	
	void startTimer(int PowerUpIndex){
		// The coroutine is started by name, which passes a single object argument, so timerUpdate
		// takes System.Object and unboxes it.
		StartCoroutine("timerUpdate", PowerUpIndex);
	}
	
	IEnumerator timerUpdate(System.Object indexObject){
		float lerpTime = 0;
		int index = (int) indexObject;
		float duration = powerUpDurations[index];
		// lerpTime runs from 1 down to 0 over the duration, e.g. halfway through a 10 s run it is 0.5.
		float endTime = Time.time + duration;
		Transform timerTransform = buttonTlist[index+1].parent.Find("Timer");
		Material ButtonTimeMat = timerTransform.Find("TimerFrame").GetComponent<MeshRenderer>().material;
		// The button is disabled as the countdown starts, and the matching toggle at the end
		// re-enables it.
		toggleButton(index+1);
		while(true){
			yield return new WaitForFixedUpdate();
			lerpTime = (endTime - Time.time) / duration;
			Vector3 scaleHolder = timerTransform.localScale;
			// The bar's x scale and its texture's x scale shrink together, so the texture is
			// cropped rather than squeezed.
			scaleHolder.x = lerpTime; ButtonTimeMat.mainTextureScale = new Vector2(lerpTime,1);
			timerTransform.localScale = scaleHolder;
			// The bar keeps shrinking until lerpTime reaches 0 or below; then the powerup ends
			// and the button is enabled again.
			if(lerpTime <= 0){
				PlayerMovements_H.deActivatePowerUp(index);
				toggleButton(index + 1);
				break;
			}
		}
	}
}
