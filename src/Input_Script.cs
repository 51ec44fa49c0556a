/*
 * Turns HUD touches into static button flags that other scripts poll each frame. Every frame the
 * flags are cleared, each touch is raycast from the HUD camera, and the button it hits sets its
 * flag. The pause button instead pauses the game and opens the pause screen, and a double tap away
 * from the buttons sets doubleTapped. Jump and character switch are then reduced to a single-frame
 * press.
 */
using UnityEngine;

public class Input_Script : MonoBehaviour {
	
	Camera hudCamera;
	
	public static bool leftButtonDown;
	public static bool rightButtonDown;
	public static bool jumpButtonDown=false;
	public static bool charSwitchButtonDown;

	Transform jumpButtonTransform;
	Transform leftButtonTransform;
	Transform rightButtonTransform;
	Transform charSwitchButtonTransform;
	Transform pauseButtonTransform;
	
	bool jumpButtonReleased=true;
	bool charSwitchButtonReleased=true;
	
	public static bool doubleTapped;
	
	public static int tapCount;
	float tapTime;
	
	// Use this for initialization
	void Start () {
		
		hudCamera = 	GameObject.Find("HUD_Camera").camera;
		
		jumpButtonTransform = GameObject.Find("HUD_Main_Group/Controls_Group/Jump_Button").transform;
		leftButtonTransform = GameObject.Find("HUD_Main_Group/Controls_Group/LeftRight_Group/Left_Button").transform;
		rightButtonTransform = GameObject.Find("HUD_Main_Group/Controls_Group/LeftRight_Group/Right_Button").transform;
		charSwitchButtonTransform = GameObject.Find("HUD_Main_Group/Controls_Group/CharSwitch_Button").transform;
		pauseButtonTransform = GameObject.Find("HUD_Main_Group/Pause_Button").transform;
		
		jumpButtonDown=false;
		leftButtonDown=false;
		rightButtonDown=false;
		charSwitchButtonDown = false;
		doubleTapped=false;
		tapCount = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// tapCount is zeroed every 0.4 seconds of play, whatever taps occur.
		tapTime += Time.deltaTime;
		if( tapTime > 0.4f) {
			tapCount = 0;
			tapTime = 0;
		}
		
		
		int numBoundTouches = Input.touchCount;
		
		leftButtonDown=false;
		rightButtonDown=false;
		jumpButtonDown=false;
		charSwitchButtonDown=false;
		doubleTapped=false;
		
		for(int i=0; i<numBoundTouches; i++) {
			
			RaycastHit hit;
			Ray ray = hudCamera.ScreenPointToRay(Input.GetTouch(i).position);
			// Only colliders on layer 11 within 100 units count as button hits.
			if(Physics.Raycast(ray, out hit, 100 ,1<<11)) {
				
				//This code finds the last place the user is pressing
				if(hit.transform == jumpButtonTransform) {
					jumpButtonDown = true;
					
				}
				
				else if(hit.transform == leftButtonTransform) {
					leftButtonDown = true;
					
				}
				
				else if(hit.transform == rightButtonTransform) {
					rightButtonDown = true;
					
				}
				else if(hit.transform == charSwitchButtonTransform)
				{
					charSwitchButtonDown = true;
				
				}
				else if(hit.transform == pauseButtonTransform)
				{
					// This runs on every frame a touch rests on the pause button.
					GameController_script.instance.pauseGame();
					FindObjectOfType<InGameMenuSelect_Script>().changeScreen(InGameMenuSelect_Script.Screens.pause);
				}
				
				
			}
			else
			{
				if(Input.GetTouch(i).tapCount == 2)
				{
					doubleTapped=true;
				}
			}
		}
		
		// Edge detection: on the first frame of a hold, jumpButtonDown stays true and marks the
		// button unreleased. Later held frames then read false until a frame with no jump touch
		// resets it.
		if(jumpButtonDown == false) {
			jumpButtonReleased=true;
		}
		
		if(jumpButtonReleased == false)
			jumpButtonDown=false;
		
		if(jumpButtonDown)
			jumpButtonReleased=false;
		
		
		
		
		
		
		//Button For CharSwitch
		
		if(charSwitchButtonDown == false) {
			// Same single-frame rule as the jump button.
			charSwitchButtonReleased=true;
		}
		
		if(charSwitchButtonReleased == false)
			charSwitchButtonDown=false;
		
		if(charSwitchButtonDown)
			charSwitchButtonReleased=false;
		
		
		
		
		
		
		
		
		
	}
}
