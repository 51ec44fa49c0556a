/*
 * Runs the stats screen. It fills four text meshes from PlayerPrefs counters at Start and whenever
 * init is called. It uses the same raycast press, hold and release button handling, and index 0 or
 * holding Escape returns to main.
 */
using UnityEngine;

public class StatsScreen_Script : MonoBehaviour
{
    public Transform[] buttonTlist;
    public Camera cam;
    public TextMesh[] StatsTextList;
    public MenuSelect_Script menuSelectScript_H;
    
    private ActiveButton activeButton;

	void Start ()
    {
        activeButton = null;
        // Start fills the labels once; init can be called again later to refresh them.
        init();
	}

    public void init(){

        // Every entry first gets "1000", so any entries past index 3 keep that text.
        foreach (TextMesh t in StatsTextList)
        {
            t.text ="1000";
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows zeros and 100000
        // remaining.
        int totalKeysagg = PlayerPrefs.GetInt("totalKeysagg");

        StatsTextList[0].text = PlayerPrefs.GetInt("GamesPlayed").ToString();
        StatsTextList[1].text = PlayerPrefs.GetInt("TotalDistance").ToString();
        StatsTextList[2].text = totalKeysagg.ToString();
        // Remaining is 100000 − totalKeysagg; for example, 2500 shows 97500, and totals over
        // 100000 show a negative number.
        StatsTextList[3].text = (100000-totalKeysagg).ToString();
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
    }    
}
