using UnityEngine;

/// <summary>
/// A key's collider: the player's main collider collects it once, for the run's count, and it stays
/// out of play until KeyGenerator_Script moves it on.
/// </summary>
public class StarCollection_Script : MonoBehaviour {

	public KeyType keyType;

	keyPasses keyPasses_H;
	bool collected;
	Vector3 collectedAt;

	void Start () {
		keyPasses_H = GetComponent<keyPasses>();
	}

	void OnCollisionEnter(Collision c){
		if(c.gameObject.tag.Contains("MainCollider") && !collected){
			collected = true;
			collectedAt = transform.position;
			GameController_script.instance.addStar(1);
		}
	}

	// Marks the key for keyPasses after this frame's contacts, so it reports the key whichever of
	// the two hears the contact first; a key moved on is in play again.
	void Update () {
		if(collected && transform.position != collectedAt)
			collected = false;
		keyPasses_H.isCollected = collected;
	}
}
