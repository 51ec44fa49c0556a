/*
 * Runs the settings screen with the same raycast press, hold and release button handling. Index 0
 * returns to main; 1 and 2 set the volume of the parent's AudioSource and store a "Sound" flag; 3
 * opens the rules screen; 4 only logs. Holding Escape also returns to main.
 */
using UnityEngine;

public class SettingsScreen_Script : MonoBehaviour
{
    public Transform[] buttonTlist;
    public Camera cam;
    public MenuSelect_Script menuSelectScript_H;
    
    private ActiveButton activeButton;

	void Start ()
    {
        activeButton = null;
}
	
	void Update ()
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
            if (buttonClicked(activeButton.buttonT))
            {
                doButtonAction(activeButton.buttonIndex);
            }
            activeButton.resetScale();
            activeButton = null;
        }
        // This fires on every frame Escape is held.
        if(Input.GetKey(KeyCode.Escape))
        {
            print("Back");
            menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
        }
    }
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
        if (index == 0)
        {
            print("Back");
            menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
        }
        // Mute(false) sets the volume to 1 and stores Sound = 0, while index 2's Mute(true) sets
        // the volume to 0 and stores Sound = 1.
        if (index == 1)
        {
            print("mute");
            Mute(false);
        }
        if (index == 2)
        {
            print("unmute");
            Mute(true);
        }
        if (index == 3)
        {
            print("rules");
            menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.rules);
        }
        if (index == 4)
        {
            print("chedits");
        }
    }
    /// <summary>
    /// Needs an AudioSource on the parent transform. The chosen volume (0 or 1) and the matching
    /// Sound value are written and saved immediately.
    /// </summary>
    void Mute(bool flag)
    {
        if (flag)
        {
            transform.parent.GetComponent<AudioSource>().volume = 0;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            transform.parent.GetComponent<AudioSource>().volume = 1;
            PlayerPrefs.SetInt("Sound", 0);
        }
        PlayerPrefs.Save();
    }
}
