/*
 * Only logs the name of each object that starts or stops touching this collider; neither handler
 * reads turn.
 */
using UnityEngine;

public class DirectionsChanged : MonoBehaviour {


	public PlayerMovements.directions turn;
	// Use this for initialization
	void Start () {
		

	}

	void OnCollisionEnter(Collision c)
	{
		print("Collision Enter"+c.gameObject.name);
	}

	void OnCollisionExit(Collision c)
	{
		print("You are dead"+c.gameObject.name);
	}
}
