/*
 * Kills the player on entering this collider unless PlayerMovements.turnDirection is left, which
 * is the value LeftTurnCollider_script sets.
 */
using UnityEngine;

public class LeftTurnCollider_Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision c)
	{
		if(c.gameObject.tag.Contains("MainCollider"))
		{
			print("OnCollisionExitLeft");
			PlayerMovements playerMovementScript = c.gameObject.transform.parent.parent.GetComponent<PlayerMovements>();

			
			if(playerMovementScript.turnDirection !=PlayerMovements.directions.left)
			{
				playerMovementScript.killPlayer();
			}


		}	
	}
}
