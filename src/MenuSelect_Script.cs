using UnityEngine;
using ChartboostSDK;

public class MenuSelect_Script : MonoBehaviour {
		
	public enum Screens{
		main, 
		progress,
		rules,
		stat,
		store,
		runners,
		settings,
		objective,
		loading,
		tutorial
	}//the list of screens types to set the start screen from
	
	public Transform[] MenuList;
	public Screens startingScreen;
	
	string[] runnersNames = new string[5] {"A", "B", "C", "D", "E"};
	float[] speed = new float[5] {5f,5.3F,5.6f, 6f, 6.3f};
	bool[] runnerlocked = new bool[5];
	/// <summary>
	/// Five keys per runner in runner order, sliced by i*5 below; it must hold 25 entries.
	/// </summary>
	int[] keyRecList = new int[5*5]{0, 4000, 5000, 6000, 8000, 0, 4000, 5000, 6000, 8000, 4000, 5000, 6000, 8000, 10000, 4000, 5000, 6000, 8000, 10000, 5000, 6000, 8000, 10000, 15000};
	
	public runner[] runnersList;

	public controller_script controller;
	
	void Start () {
		changeScreen(startingScreen);
		Chartboost.showInterstitial(CBLocation.HomeScreen);
		// Without the controller, scene 0 loads. The code still continues in this frame and builds
		// the runners.
		if(GameObject.Find("controller")){
					controller = GameObject.Find("controller").GetComponent<controller_script>();
		} else {
			Application.LoadLevel(0);
		}
		//generate all runners
		runnersList = new runner[5];
		for(int i = 0; i < 5; i++){
			int[] tempKeydef = new int[5] {keyRecList[i*5], keyRecList[i*5+1], keyRecList[i*5+2], keyRecList[i*5+3], keyRecList[i*5+4]};
			runnersList[i] = new runner(runnersNames[i], tempKeydef,speed[i], i, runnerlocked[i]);
		}
		// The first level of runners 0 and 1 is always unlocked, but only runner 0 is saved here.
		runnersList[0].locked[0] = false;
		runnersList[1].locked[0] = false;
		runnersList[0].save();
	}
	
	//pass the global screen index
	public void changeScreen(Screens s){
		transform.position = Vector3.zero;
		int i = (int)s; 
		
		// Each screen sits 250 units apart, so the enum order must match both MenuList and the
		// scene layout.
		transform.position = new Vector3(0,250*i,0);

		
		//make all screens inactive but the one to load
		for(int j = 0; j < MenuList.Length; j++)
			MenuList[j].gameObject.SetActive(false);
		(MenuList[i]).gameObject.SetActive(true);

        // The main screen refreshes its sound state every time it is shown.
        if (s == Screens.main)
            (MenuList[i]).GetComponent<MainScreen_Script>().init();

		//pass to the new screen all the info it might need
		if(s == Screens.objective){
			(MenuList[i]).GetComponent<ObjectiveScreen_Script>().init();
		} else if(s == Screens.store){
			(MenuList[i]).GetComponent<StoreScreen_Script>().init();
		}
	}
}
