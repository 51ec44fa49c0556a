using UnityEngine;

public class CreditScreen_Script : MonoBehaviour {
	public Transform[] buttonTlist;			//it contains all the Button names plus the 3D font names in the ARChive
	public Camera cam;
	public MenuSelect_Script menuSelectScript_H;
	//Temp variables
	ActiveButton activeButton;
	//methods
	void Start () {
		activeButton = null;
	}
	
	void Update () {
		getButtonClicks(); //get inputs and react to clicks

	}
	
	/// <summary>
	/// A press picks the last listed button under the pointer; the action fires only if the release
	/// lands on that same button, so dragging off cancels it.
	/// </summary>
	void getButtonClicks(){	//Handles the touches and clicks of the buttons in the ARChive menu
		int i = 0;
		if (Input.GetMouseButtonDown(0)){
			activeButton = null;
			for(i = 0; i < buttonTlist.Length; i ++)
				if(buttonClicked(buttonTlist[i]))
					activeButton = new ActiveButton(buttonTlist[i], buttonTlist[i].parent.localScale, 1, i);
		}
		if(activeButton != null){
			// While held, the button grows only while the pointer stays over it and snaps back
			// when it leaves.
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
		
		// GetKey stays true every frame the key is held, so changeScreen runs repeatedly until
		// Escape is released.
		if (Input.GetKey(KeyCode.Escape))
		{
			print("Back");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
		}
	}
	
	bool buttonClicked(Transform b){
		RaycastHit hitInfo;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hitInfo))
		{
			// Matches by name, so any hit object sharing the button's name counts as this button.
			if (hitInfo.transform.name == b.name)
			{
				return true;
			}
			else
				return false;
		}
		return false;
	}
	
	/// <summary>
	/// Index 0 returns to the main screen and index 1 opens the tutorial; other indices do nothing.
	/// </summary>
	void doButtonAction(int index){ //buttons placment index are on the GUI->buttonlist
		if(index == 0){ //buttonlist[0]
			print("Back");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
		}

		if(index == 1){ //buttonlist[1]
			print("Back");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.tutorial);
		}
	}
}
