/*
 * Acts as a checkpoint: when the player's main collider hits it, it adds 50 to the game
 * controller's distance, then ignores further hits for 10 seconds.
 */
using UnityEngine;
using System.Collections;

public class CPScript : MonoBehaviour {
	
	private GameController_script gameController;
	bool PlayerCollided;
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController").GetComponent<GameController_script>();
	}
	
	void OnCollisionEnter(Collision c)
	{
		if(c.gameObject.tag.Contains("MainCollider")&&!PlayerCollided)
		{
			print("Check Point");
			// This stays set until enableCollider clears it, which blocks a repeat award.
			PlayerCollided=true;
			StartCoroutine("enableCollider");
			gameController.distance+=50;
			
		}	
		
		
	}
	IEnumerator enableCollider()
	{
		yield return new WaitForSeconds(10);
		
		PlayerCollided=false;	
	}
}
