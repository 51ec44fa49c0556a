/*
 * Runs the in-game pause screen. Each frame a mouse press is matched to a button in buttonTlist by
 * raycast from cam, the button is scaled while held, and a release over it runs the action for its
 * array index. Index 0 unpauses through GameController_script.instance and returns the in-game
 * menu to the hud; index 1 loads scene build index 1.
 */
using UnityEngine;

public class Pause_Script : MonoBehaviour
{
    public Transform[] buttonTlist;
    public Camera cam;
    public InGameMenuSelect_Script menuSelectScript_H;
    private ActiveButton activeButton;
      
    void Start()
    {
        activeButton = null;
    }

	/// <summary>
	/// Does nothing here.
	/// </summary>
	public void init(){

	}
    void Update()
    {
        getButtonClicks();
    }
    void getButtonClicks()
    {
        int j = 0;
        //Press.     
        if (Input.GetMouseButtonDown(0))
        {
            activeButton = null;
            for (j = 0; j < buttonTlist.Length; j++)
            {
                if (buttonClicked(buttonTlist[j]))
                {
                    // When several buttons match, the last one in array order is kept.
                    activeButton = new ActiveButton(buttonTlist[j], buttonTlist[j].parent.localScale, 1, j);
                }
            }
        }

        if (activeButton != null)
        {
            if (buttonClicked(activeButton.buttonT))
            {
                activeButton.growScale();
            }
            else
            {
                activeButton.resetScale();
            }
        }

        //Got up.      
        if (Input.GetMouseButtonUp(0) && activeButton != null)
        {
            // The action runs only if the release is still over the pressed button.
            if (buttonClicked(activeButton.buttonT))
            {
                doButtonAction(activeButton.buttonIndex);
            }
            activeButton.resetScale();
            activeButton = null;
        }
    }

    /// <summary>
    /// True only when the closest raycast hit has the same name as b.
    /// </summary>
    bool buttonClicked(Transform b)
    {
        RaycastHit hit;
        Ray ray;
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.name == b.name)
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }
    void doButtonAction(int index)
    {
        //game control buttons
        if (index == 0)
        {
            print("resume");
			GameController_script.instance.unPauseGame();
            menuSelectScript_H.changeScreen(InGameMenuSelect_Script.Screens.hud);
        }
        if (index == 1)
        {
            print("main");
            // Replaces the current scene with the one at build index 1.
            Application.LoadLevel(1);
        }
    }
}
