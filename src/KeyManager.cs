/*
 * Hides this object 1000 units up until the player comes within about 22.4 units (squared distance
 * 500) on the ground plane, then shows it at its parent's origin and never hides it again.
 */
using UnityEngine;

public class KeyManager : MonoBehaviour {

	Transform Player;
	Vector2 myPos;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find("player").transform;
		myPos = new Vector2(transform.position.x,transform.position.z);
		transform.localPosition = new Vector3(0,1000,0);
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 playerCurrentPos = new Vector2(Player.position.x,Player.position.z);
		if(Vector2.SqrMagnitude(playerCurrentPos-myPos)<500)
		{
			transform.localPosition = new Vector3(0,0,0);
		}
	}
}
