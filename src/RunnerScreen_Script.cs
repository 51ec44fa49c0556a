/*
 * Provides navigation only for the runner list. A mouse press, hold and release is matched to
 * buttonTlist by raycast: index 0 returns to the main menu, and 1 and 2 move scrollIndex within
 * 0..4 with wrap-around. No runner data is read; only ScrollingGroup's x position changes.
 */
using UnityEngine;

public class RunnerScreen_Script : MonoBehaviour
{
    public Transform[] buttonTlist;
    public Camera cam;
    public MenuSelect_Script menuSelectScript_H;
    public Transform ScrollingGroup;
    private int scrollIndex;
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
            // The action runs only if the release is still over the pressed button.
            if (buttonClicked(activeButton.buttonT))
            {
                doButtonAction(activeButton.buttonIndex);
            }
            activeButton.resetScale();
            activeButton = null;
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
        if (index == 1)//next
        {
            print("next");
            // Wraps at the ends; next from 4 goes to 0, and previous from 0 goes to 4.
            if (scrollIndex < 4)
            {
                scrollIndex++;
            }
            else
            {
                scrollIndex = 0;
            }
            setScrollGroup(scrollIndex);
        }
        if (index == 2)//privous
        {
            if (scrollIndex > 0)
            {
                scrollIndex--;
            }
            else
            {
                scrollIndex = 4;
            }
            setScrollGroup(scrollIndex);
            print("privous");
        }
    }
    /// <summary>
    /// Sets only x to index × −20, so index 4 gives x = −80; y and z are kept.
    /// </summary>
    void setScrollGroup(int index)
    {
        Vector3 pos = ScrollingGroup.localPosition;
        pos.x = index * (-20);
        ScrollingGroup.localPosition = pos;
    }
}
