/*
 * Holds run state (pause flag, stars, distance, start pose) and sets up the scene in Start. It
 * reads the runner choice, speed and distance from a controller object when one exists, and shows
 * only the chosen runner rig. It also routes pause, resume and end of run to the player and the
 * scene manager. Other scripts reach it through the static instance, which is set in Start.
 */
using UnityEngine;

public class GameController_script : MonoBehaviour {

	public static GameController_script instance=null;
	
	public bool GamePaused;
	public Vector3 PlayerStartPos;
	public Vector3 PlayerStartRot;
	public float score=0;
	public int star=0;
	public float distance=0;
	PlayerMovements playerMovements_H;

	public Transform[] runners;

	public int selectedRunner;

	public controller_script controller;

	bool loadedFromMenu;

	// Use this for initialization
	void Start () {

		Application.targetFrameRate=60;
		instance=this;
		GamePaused = false;
		Transform player = GameObject.Find("player").transform;
		playerMovements_H = player.GetComponent<PlayerMovements>();
		PlayerStartPos = player.position;
		PlayerStartRot = player.eulerAngles;
		// Default run length when no controller object is found; the block below overwrites it
		// otherwise.
		playerMovements_H.distanceToRun=1000;
		if(GameObject.Find("controller"))
		{
			loadedFromMenu= true;
			controller = GameObject.Find("controller").GetComponent<controller_script>();
			selectedRunner = controller.selectedRunner.index;
			playerMovements_H.runSpeed = controller.selectedRunner.speed;
			playerMovements_H.distanceToRun = controller.distanceToRun;
		}

		string[] runnerNames = {
			"Turtle_Rig_Group",
			"Monkey_Rig",
			"Dog_rig",
			"Bunny_Rig_Grp",
			"Dino_rig"
		};

		// Every rig is dropped 100 units and the chosen one is then raised back, so only it stays
		// at its placed height. Without a controller, selectedRunner stays 0, which picks the
		// first rig.
		for(int p=0;p<runnerNames.Length;p++)
		{
			Transform runnerRig = GameObject.Find("Scenes/Scene01_all/"+runnerNames[p]).transform;
			runnerRig.position+=new Vector3(0,-100,0);
		}

		Transform selectedRunnerRig = GameObject.Find("Scenes/Scene01_all/"+runnerNames[selectedRunner]).transform;
		selectedRunnerRig.position+=new Vector3(0,100,0);
		
	}

	public void ResetGame()
	{
		if(loadedFromMenu)
		{
			controller.saveGameAtFail(star);
		}

		GameObject.Find("Scenes").GetComponent<Scenemanager>().startFailScene(selectedRunner);
	}

	public void LevelDone()
	{
		bool newHighScore = false;
		if(loadedFromMenu)
		{
			newHighScore= controller.saveGame(star);
			
		}

		// A run ends on the win scene only when saveGame reports a new high score; without the
		// controller it always goes to the fail scene.
		if(newHighScore)
			GameObject.Find("Scenes").GetComponent<Scenemanager>().startWinScene(selectedRunner);
		else
			GameObject.Find("Scenes").GetComponent<Scenemanager>().startFailScene(selectedRunner);
	}

	public void startGame()
	{
		playerMovements_H.startGame(0);
	}

	public void pauseGame()
	{
		GamePaused = true;
		playerMovements_H.pauseGame();



	}

	public void unPauseGame()
	{
		GamePaused = false;
		playerMovements_H.startGame(2);
	}
	
	public void addScore(int s)
	{
		
	}
	public void updateHudScore()
	{

	}

	
	public void addStar(int s)
	{
		
		star +=s;
		updateHudStars();
		addScore(10);
	}
	public void updateHudStars()
	{

		
		if(!GamePaused)
			GameObject.Find("Hud+Menu/MenuGroup/Hud/starHudGroup/MainText").GetComponent<TextMesh>().text=star+"";
		
	}
	

	
}
