/*
 * Sets the player's turn direction to left when its main collider enters; LeftTurnCollider_Exit
 * checks this value later.
 */
using UnityEngine;

public class LeftTurnCollider_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnCollisionEnter(Collision c)
	{
		if(c.gameObject.tag.Contains("MainCollider"))
		{
			print("OnCollisionEnterLeft");
			c.gameObject.transform.parent.parent.GetComponent<PlayerMovements>().turnDirection = PlayerMovements.directions.left;

		}	
	}
}
