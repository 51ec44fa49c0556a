/*
 * Runs a menu screen for the runner picked by a wrap-around scrollIndex (0–4). For that runner it
 * shows five level panels with stars, a play or unlock visual and unlock costs, plus three powerup
 * counters that can be bought with keys. Each frame, Update polls the mouse: a press raycasts
 * against buttonTlist to pick an ActiveButton, holding scales it, and releasing over the same
 * button runs doButtonAction with its array index. Unlocks and purchases spend
 * menuSelectScript_H.controller.totalKeys, save the changed runner or powerup counts, then call
 * setTotalKeys. Start must run before setStars, which reads levelsGroups, PowerupSlots and
 * hcontroller_script.
 */
using UnityEngine;

public class ObjectiveScreen_Script : MonoBehaviour
{
    /// <summary>
    /// Array order fixes the index doButtonAction acts on: 0 back, 1 next, 2 previous, 3–7 levels
    /// 1–5, 8 unlock runner, 9–11 the three powerups.
    /// </summary>
    public Transform[] buttonTlist;
    public Camera cam;
    public MenuSelect_Script menuSelectScript_H;
    public Transform ScrollingGroup;
    public Texture2D starOn;
    public Texture2D starOff;

    /// <summary>
    /// Index into menuSelectScript_H.runnersList for the shown runner; it starts at 0 and
    /// next/previous keep it within 0..4.
    /// </summary>
    private int scrollIndex;
    private Transform[] levelsGroups;
    private TextMesh[] PowerupSlots;
    private controller_script hcontroller_script;
    
    private ActiveButton activeButton;
    /// <summary>
    /// These three arrays are parallel, indexed by powerup slot in the PowerupSlots order set in
    /// Start (0 Magnet, 1 Giant, 2 DoubleLife): key price, price label text, and amount added per
    /// purchase.
    /// </summary>
    private int[] PowerupPriceList = new int[] { 10000, 10000, 10000 };
    private string[] PowerupPriceListText = new string[] { "10k = +10", "10k = +10", "10k = +10" };
    private int[] PowerupBundleAmountList = new int[] { 10, 10, 10 };
	
	/// <summary>
	/// Only refreshes the key label and the saved key total, so it can be called when the screen is
	/// shown again.
	/// </summary>
	public void init () {
		setTotalKeys ();
	}

    void Start()
    {
        activeButton = null;
        levelsGroups = new Transform[5];
        PowerupSlots = new TextMesh[3];
        // Each Find path must exist under this transform; a missing child yields null and
        // GetComponent on it throws.
        PowerupSlots[0] = transform.Find("Powerups/Magnet/Count").GetComponent<TextMesh>();
        PowerupSlots[1] = transform.Find("Powerups/Giant/Count").GetComponent<TextMesh>();
        PowerupSlots[2] = transform.Find("Powerups/DoubleLife/Count").GetComponent<TextMesh>();

        transform.Find("Powerups/Magnet/Price").GetComponent<TextMesh>().text = PowerupPriceListText[0];
        transform.Find("Powerups/Giant/Price").GetComponent<TextMesh>().text = PowerupPriceListText[1];
        transform.Find("Powerups/DoubleLife/Price").GetComponent<TextMesh>().text = PowerupPriceListText[2];
        // Caches Level1..Level5; scrollIndex is still 0 here, so the unlock amount labels start
        // with runner 0's UnlockKeyRec costs.
        for (int i = 0; i < 5; i++)
        {
            levelsGroups[i] = transform.Find("Level" + (i + 1));
            levelsGroups[i].Find("play/Visual/UnlockButton/AmountText").GetComponent<TextMesh>().text = menuSelectScript_H.runnersList[scrollIndex].UnlockKeyRec[i] + "";
        }
        // If no "controller" object exists, hcontroller_script stays null, and setStars and
        // BuyPowerUp read its powerupCount.
        if (GameObject.Find("controller"))
        {
            hcontroller_script = GameObject.Find("controller").GetComponent<controller_script>();
        }
        // Runner 0 is drawn to match the initial scrollIndex of 0.
        setStars(menuSelectScript_H.runnersList[0]);
        setTotalKeys();
    }
    void setTotalKeys()
    {
        // Shows the key total and writes it to PlayerPrefs "TotalKeys" with an immediate Save;
        // every key-spending path calls this after deducting.
        transform.Find("Keys/Visual/keys").GetComponent<TextMesh>().text = menuSelectScript_H.controller.totalKeys +"";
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
            // Each press clears the previous choice; if several buttons match, the loop keeps the
            // last one in array order.
            activeButton = null;
            for (j = 0; j < buttonTlist.Length; j++)
            {
                if (buttonClicked(buttonTlist[j]))
                {
                    // The ActiveButton is given the button, its parent's current localScale, the
                    // value 1 and index j; its buttonIndex later selects the action.
                    activeButton = new ActiveButton(buttonTlist[j], buttonTlist[j].parent.localScale, 1, j);
                }
            }
        }
        // While held, the button grows if the pointer is still over it and resets if the pointer
        // has moved off.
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
            // The action fires only if the release is over the pressed button; a release anywhere
            // else just resets its scale.
            if (buttonClicked(activeButton.buttonT))
            {
                doButtonAction(activeButton.buttonIndex);
            }
            activeButton.resetScale();
            activeButton = null;
        }
        // GetKey is true on every frame Escape is held, so changeScreen(main) repeats for as long
        // as it stays down.
        if(Input.GetKey(KeyCode.Escape))
        {
            print("Back");
            menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
        }
    }

    /// <summary>
    /// Casts a ray from cam through the mouse position and returns true only when the closest hit's
    /// name equals b's name; any collider in front of the button blocks it.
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
        if (index == 0)
        {
            print("Back");
            menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
        }
        // Next wraps 4 to 0; for example, a scrollIndex of 4 becomes 0 and the group slides back
        // to x = 0.
        if (index == 1)//next
        {
            print("next");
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
        // Previous wraps 0 to 4.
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

        // Button indices 3–7 map to levelIndex = index − 3. A locked level tries a key unlock;
        // otherwise it starts as level levelIndex + 1, but only when runnerLooked is false, and
        // then switches to the loading screen.
        int levelIndex=0;
        if (index == 3)
        {
            print("Play Level1 for Runner " + scrollIndex);
            levelIndex = 0;
            if (menuSelectScript_H.runnersList[scrollIndex].locked[levelIndex])
            {
                unlockLevel(levelIndex);
            }
            else if (!menuSelectScript_H.runnersList[scrollIndex].runnerLooked)
            {
                menuSelectScript_H.controller.startGame(menuSelectScript_H.runnersList[scrollIndex], levelIndex + 1);
                menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.loading);
            }
        }
        if (index == 4)
        {
            print("Play Level2 for Runner " + scrollIndex);
            levelIndex = 1;
            if (menuSelectScript_H.runnersList[scrollIndex].locked[levelIndex])
            {
                unlockLevel(levelIndex);
            }
            else if (!menuSelectScript_H.runnersList[scrollIndex].runnerLooked)
            {
                menuSelectScript_H.controller.startGame(menuSelectScript_H.runnersList[scrollIndex], levelIndex + 1);
                menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.loading);
            }
        }
        if (index == 5)
        {
            levelIndex = 2;
            if (menuSelectScript_H.runnersList[scrollIndex].locked[levelIndex])
            {
                unlockLevel(levelIndex);
            }
            else if (!menuSelectScript_H.runnersList[scrollIndex].runnerLooked)
            {
                menuSelectScript_H.controller.startGame(menuSelectScript_H.runnersList[scrollIndex], levelIndex + 1);
                menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.loading);
            }
        }
        if (index == 6)
        {
            print("Play Level4 for Runner " + scrollIndex);
            levelIndex = 3;
            if (menuSelectScript_H.runnersList[scrollIndex].locked[levelIndex])
            {
                unlockLevel(levelIndex);
            }
            else if (!menuSelectScript_H.runnersList[scrollIndex].runnerLooked)
            {
                menuSelectScript_H.controller.startGame(menuSelectScript_H.runnersList[scrollIndex], levelIndex + 1);
                menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.loading);
            }
        }
        if (index == 7)
        {
            print("Play Level5 for Runner " + scrollIndex);
            levelIndex = 4;
            if (menuSelectScript_H.runnersList[scrollIndex].locked[levelIndex])
            {
                unlockLevel(levelIndex);
            }
            else if (!menuSelectScript_H.runnersList[scrollIndex].runnerLooked)
            {
                menuSelectScript_H.controller.startGame(menuSelectScript_H.runnersList[scrollIndex], levelIndex + 1);
                menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.loading);
            }
        }

        // Tries to unlock the runner currently shown at scrollIndex.
        if (index == 8)//unlock Runner
        {
            print(" privous " + scrollIndex);
            unlockRunner(menuSelectScript_H.runnersList[scrollIndex]);
        }

        // Indices 9–11 map to powerup slots through index − 9; for example, index 10 buys slot 1.
        if (index == 9)
        {
            print("Magnet PowerUp " + scrollIndex);
            BuyPowerUp(index - 9);

        }
        if (index == 10)
        {
            print("Play Level5 for Runner " + scrollIndex);
            BuyPowerUp(index - 9);
        }
        if (index == 11)
        {
            print("DoubleLife PowerUp" + scrollIndex);
            BuyPowerUp(index - 9);
        }
    }
    /// <summary>
    /// Costs a fixed 100 keys and does nothing if fewer are held. After saving the runner,
    /// setScrollGroup redraws the panels so the Powerups and bars layout matches the new state.
    /// </summary>
    void unlockRunner(runner r)
    {
        if (menuSelectScript_H.controller.totalKeys >= 100)
        {

            menuSelectScript_H.controller.totalKeys -= 100;
            r.runnerLooked = false;
            r.save();
            setTotalKeys();
            setScrollGroup(scrollIndex);
        }
    }
    /// <summary>
    /// The cost is the current runner's UnlockKeyRec[l]. On success the level is marked unlocked,
    /// keys are deducted, the runner is saved, ButtonText moves to the origin and UnlockButton
    /// moves out to x = 500. With too few keys nothing changes.
    /// </summary>
    void unlockLevel(int l)
    {
        if (menuSelectScript_H.controller.totalKeys >= menuSelectScript_H.runnersList[scrollIndex].UnlockKeyRec[l])
        {

            menuSelectScript_H.runnersList[scrollIndex].locked[l] = false;
            menuSelectScript_H.controller.totalKeys -= menuSelectScript_H.runnersList[scrollIndex].UnlockKeyRec[l];
            menuSelectScript_H.runnersList[scrollIndex].save();
            levelsGroups[l].Find("play/Visual/ButtonText").localPosition = Vector3.zero;
            levelsGroups[l].Find("play/Visual/UnlockButton").localPosition = new Vector3(500, 0, 0);
            setTotalKeys();
        }
    }
    void BuyPowerUp(int powerupIndex)
    {
        // Needs enough keys and a current count below 99; the bundle is then added in full, so a
        // count of 95 becomes 105.
        if (menuSelectScript_H.controller.totalKeys >= PowerupPriceList[powerupIndex] && hcontroller_script.powerupCount[powerupIndex] < 99)
        {
            menuSelectScript_H.controller.totalKeys -= PowerupPriceList[powerupIndex];
            hcontroller_script.powerupCount[powerupIndex] += PowerupBundleAmountList[powerupIndex];
            hcontroller_script.savePowerups();
            setTotalKeys();
            // The label is refreshed from the stored count after saving.
            PowerupSlots[powerupIndex].text = hcontroller_script.powerupCount[powerupIndex] + "";
        }
    }

    /// <summary>
    /// Redraws the stars for runner index, then sets the layout by lock state. An unlocked runner
    /// puts Powerups at the local origin and bars at world x = 500; a locked one puts Powerups at x
    /// = −100 and bars at x = 0. Finally ScrollingGroup slides −20 per index, so index 3 gives x =
    /// −60.
    /// </summary>
    void setScrollGroup(int index)
    {
        setStars(menuSelectScript_H.runnersList[index]);
        if (!menuSelectScript_H.runnersList[index].runnerLooked)
        {
            transform.Find("Powerups").localPosition = new Vector3(0, 0, 0);
            // bars is placed by world position, while Powerups uses localPosition.
            Vector3 temp = transform.Find("bars").position;
            temp.x = 500;
            transform.Find("bars").position = temp;
        }
        else
        {
            transform.Find("Powerups").localPosition = new Vector3(-100, 0, 0);
            Vector3 temp = transform.Find("bars").position;
            temp.x = 0;
            transform.Find("bars").position = temp;
        }
        Vector3 pos = ScrollingGroup.localPosition;
        pos.x = index * (-20);
        ScrollingGroup.localPosition = pos;
    }
    /// <summary>
    /// For each of the five levels, all three stars are reset to starOff. The play or unlock visual
    /// is swapped by r.locked, with the hidden one parked at x = 500. Then the first
    /// r.levelStars[index] stars are turned on; a value of 2 lights star1 and star2.
    /// </summary>
    void setStars(runner r)
    {
        int index = 0;
        for (index = 0; index < 5; index++)
        {
            levelsGroups[index].Find("star1").GetComponent<MeshRenderer>().material.mainTexture = starOff;
            levelsGroups[index].Find("star2").GetComponent<MeshRenderer>().material.mainTexture = starOff;
            levelsGroups[index].Find("star3").GetComponent<MeshRenderer>().material.mainTexture = starOff;

            if (r.locked[index])
            {
                levelsGroups[index].Find("play/Visual/ButtonText").localPosition = new Vector3(500, 0, 0);
                levelsGroups[index].Find("play/Visual/UnlockButton/AmountText").GetComponent<TextMesh>().text = r.UnlockKeyRec[index] + "";
                levelsGroups[index].Find("play/Visual/UnlockButton").localPosition = Vector3.zero;
            }
            else
            {
                levelsGroups[index].Find("play/Visual/ButtonText").localPosition = Vector3.zero;
                levelsGroups[index].Find("play/Visual/UnlockButton").localPosition = new Vector3(500, 0, 0);
            }

            for (int j = 0; j < r.levelStars[index]; j++)
            {
                levelsGroups[index].Find("star" + (j + 1)).GetComponent<MeshRenderer>().material.mainTexture = starOn;
            }
        }
        // Powerup counts come from hcontroller_script and are not tied to the runner passed in.
        for (index = 0; index < PowerupSlots.Length; index++)
        {
            PowerupSlots[index].text = hcontroller_script.powerupCount[index] + "";
        }
    }
}
