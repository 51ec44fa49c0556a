/*
 * Shows per-runner level progress. A scrollIndex wrapping over five runners picks which runner's
 * five level panels are drawn. Stars come from levelStars, and the play or unlock visual comes
 * from locked. Button index 0 returns to main and 1 and 2 step next or previous; setTotalKeys
 * shows controller.totalKeys and saves it to PlayerPrefs under "TotalKeys". Start caches
 * Level1..Level5 before the first setStars call.
 */
using UnityEngine;

public class ProgressScreen_Script : MonoBehaviour
{
    public Transform[] buttonTlist;
    public Camera cam;
    public MenuSelect_Script menuSelectScript_H;
    public Transform ScrollingGroup;
    public Texture2D starOn;
    public Texture2D starOff;
    
    private int scrollIndex;
    private Transform[] levelsGroups;
    private ActiveButton activeButton;
    private int[] LevelsUnlockCost = new int[] {100,200,300,400,500};

	public void init () {
		setTotalKeys ();
	}

    void Start()
    {
        activeButton = null;
        levelsGroups = new Transform[5];
        // Each level group is cached and its name is printed to the log.
        for (int i = 0; i < 5; i++)
        {
            levelsGroups[i] = transform.Find("Level" + (i + 1));
            print(levelsGroups[i].name);
        }
        // Runner 0 is drawn to match the initial scrollIndex of 0.
        setStars(menuSelectScript_H.runnersList[0]);
        setTotalKeys();
    }
    void setTotalKeys()
    {
        transform.Find("Keys/Visual/keys").GetComponent<TextMesh>().text = menuSelectScript_H.controller.totalKeys +"";
        // The total is saved on every call, including each call to init.
        PlayerPrefs.SetInt("TotalKeys", menuSelectScript_H.controller.totalKeys);
        PlayerPrefs.Save();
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
        // This fires on every frame Escape is held, not just once.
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
        if (index == 1)//next
        {
            print("next");
            // Next wraps 4 to 0, and previous below wraps 0 to 4.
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
    /// Redraws stars first, then slides ScrollingGroup −20 per index; index 2 gives x = −40.
    /// </summary>
    void setScrollGroup(int index)
    {
        setStars(menuSelectScript_H.runnersList[index]);
        Vector3 pos = ScrollingGroup.localPosition;
        pos.x = index * (-20);
        ScrollingGroup.localPosition = pos;
    }
    /// <summary>
    /// For each level, all stars are reset to starOff, then the first r.levelStars[i] are turned
    /// on. A locked level parks ButtonText at x = 500 and shows UnlockButton at the origin; an
    /// unlocked level does the reverse. This screen does not update unlock amounts or powerup
    /// labels.
    /// </summary>
    void setStars(runner r)
    {
        for (int i = 0; i < 5; i++)
        {
            levelsGroups[i].Find("star1").GetComponent<MeshRenderer>().material.mainTexture = starOff;
            levelsGroups[i].Find("star2").GetComponent<MeshRenderer>().material.mainTexture = starOff;
            levelsGroups[i].Find("star3").GetComponent<MeshRenderer>().material.mainTexture = starOff;

            if (r.locked[i])
            {
                levelsGroups[i].Find("play/Visual/ButtonText").localPosition = new Vector3(500, 0, 0);
                levelsGroups[i].Find("play/Visual/UnlockButton").localPosition = Vector3.zero;
            }
            else
            {
                levelsGroups[i].Find("play/Visual/ButtonText").localPosition = Vector3.zero;
                levelsGroups[i].Find("play/Visual/UnlockButton").localPosition = new Vector3(500, 0, 0);
            }

            for (int j = 0; j < r.levelStars[i]; j++)
            {
                levelsGroups[i].Find("star" + (j + 1)).GetComponent<MeshRenderer>().material.mainTexture = starOn;
            }
        }
    }
}
