using UnityEngine;

/// <summary>
/// The runner: runs forward at runSpeed while the run lasts, jumps, slides and records turns from
/// Input_Script's flags, takes power-ups, and ends the run by reaching distanceToRun or by dying.
/// </summary>
public class PlayerMovements : MonoBehaviour {

	/// <summary>
	/// idle is before the start and after the end of the run.
	/// </summary>
	public enum playerStates
	{
		idle,
		running,
		jumping,
		sliding
	}

	public enum directions
	{
		forward,
		left,
		right
	}

	public playerStates playerCurrentState = playerStates.idle;
	public directions turnDirection = directions.forward;
	public float runSpeed = 5;
	public float distanceToRun = 1000;
	public int hearts;
	public bool isPlayerHuge;

	float moveDuration = 0.8f;	// how long a jump or a slide lasts
	float magnetRange = 5;
	float moveTime;
	bool paused;
	bool runEnded;
	bool magnetOn;
	Vector3 normalScale;
	Transform mainCollider;
	CamController camController;

	void Start () {
		normalScale = transform.localScale;
		mainCollider = transform.Find("shadow/MainCollider");
		camController = FindObjectOfType<CamController>();
	}

	/// <summary>
	/// The intro camera's hand-over.
	/// </summary>
	public void StartRunning(){
		startGame(0);
	}

	/// <summary>
	/// 0 starts the run, 2 resumes it after pauseGame; 1 and 3 are the fail and win poses, standing still.
	/// </summary>
	public void startGame(int mode){
		if(mode == 1 || mode == 3){
			runEnded = true;
			playerCurrentState = playerStates.idle;
		} else if(mode == 2){
			paused = false;
		} else if(!runEnded){
			paused = false;
			playerCurrentState = playerStates.running;
		}
	}

	public void pauseGame(){
		paused = true;
	}

	void Update () {
		if(paused || playerCurrentState == playerStates.idle)
			return;

		if(Input_Script.leftButtonDown)
			turnDirection = directions.left;
		if(Input_Script.rightButtonDown)
			turnDirection = directions.right;

		if(playerCurrentState == playerStates.running){
			if(Input_Script.jumpButtonDown)
				setMove(playerStates.jumping);
			else if(Input_Script.doubleTapped)
				setMove(playerStates.sliding);
		} else if(Time.time >= moveTime){
			playerCurrentState = playerStates.running;
		}

		float step = runSpeed * Time.deltaTime;
		transform.position += transform.forward * step;
		GameController_script.instance.distance += step;

		if(magnetOn)
			pullKeys();

		if(GameController_script.instance.distance >= distanceToRun)
			finishRun();
	}

	void setMove(playerStates move){
		playerCurrentState = move;
		moveTime = Time.time + moveDuration;
	}

	/// <summary>
	/// Keys in play within magnetRange are drawn onto the main collider, which then collects them.
	/// </summary>
	void pullKeys(){
		foreach(StarCollection_Script key in FindObjectsOfType<StarCollection_Script>()){
			if(!key.GetComponent<keyPasses>().isCollected && Vector3.Distance(key.transform.position, mainCollider.position) < magnetRange)
				key.transform.parent.position += mainCollider.position - key.transform.position;
		}
	}

	/// <summary>
	/// Reaching the distance: the end screen shows stars and share buttons (KilledByObs false).
	/// </summary>
	void finishRun(){
		endRun();
		if(GameController_script.instance.controller)
			GameController_script.instance.controller.KilledByObs = false;
		GameController_script.instance.LevelDone();
	}

	/// <summary>
	/// Ends the run once, on the death view.
	/// </summary>
	public void killPlayer(){
		if(!endRun())
			return;
		camController.setDeathCam();
		GameController_script.instance.ResetGame();
	}

	public void killBySand(Vector3 trapPosition){
		if(playerCurrentState == playerStates.idle)
			return;
		transform.position = new Vector3(trapPosition.x, transform.position.y, trapPosition.z);
		killPlayer();
	}

	public void killByNet(){
		if(!endRun())
			return;
		camController.setNetCam();
		GameController_script.instance.ResetGame();
	}

	bool endRun(){
		if(playerCurrentState == playerStates.idle)
			return false;
		runEnded = true;
		playerCurrentState = playerStates.idle;
		return true;
	}

	/// <summary>
	/// Indexed as Hud_Script does: 0 magnet, 1 giant, 2 double life.
	/// </summary>
	public void activatePowerUp(int index){
		if(index == 0){
			magnetOn = true;
		} else if(index == 1){
			isPlayerHuge = true;
			transform.localScale = normalScale * 2;
		} else {
			hearts = 1;
		}
	}

	public void deActivatePowerUp(int index){
		if(index == 0){
			magnetOn = false;
		} else if(index == 1){
			isPlayerHuge = false;
			transform.localScale = normalScale;
		} else {
			hearts = 0;
		}
	}
}
