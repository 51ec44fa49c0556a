/*
 * Shows this camera before play and hands control to the PlayerMovements on the object named
 * player, turning the camera off on each of the three public calls.
 */
using UnityEngine;

public class cameraAction : MonoBehaviour {

	PlayerMovements playerMovements_H;


	// Use this for initialization
	void Start () {

		// Needs an object named player in the scene, or this line throws.
		Transform player=GameObject.Find("player").transform;
		playerMovements_H = player.GetComponent<PlayerMovements>();
		transform.GetComponent<Camera>().enabled=true;
	}
	
	public void startGame(){
		playerMovements_H.StartRunning();
		transform.GetComponent<Camera>().enabled=false;
	}

	public void setWinStat(){
		playerMovements_H.startGame(3);
		transform.GetComponent<Camera>().enabled=false;
	}
	
	public void setFailStat(){
		playerMovements_H.startGame(1);
		transform.GetComponent<Camera>().enabled=false;
	}
}
