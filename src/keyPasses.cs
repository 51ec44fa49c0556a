/*
 * When something whose tag contains MainCollider hits this key and it is not yet collected, it
 * reports its parent to the KeyGenerator_Script two levels up.
 */
using UnityEngine;

public class keyPasses : MonoBehaviour {

	private KeyGenerator_Script KeyGenerator_Script_H;
	public bool isCollected;

	// Use this for initialization
	void Start () {
		KeyGenerator_Script_H = transform.parent.parent.GetComponent<KeyGenerator_Script>();

		isCollected = false;
	}



	void OnCollisionEnter(Collision c){
		if (c.gameObject.tag.Contains ("MainCollider")&&!isCollected) {

			KeyGenerator_Script_H.updatekye(transform.parent);

		}
		}
}
