using UnityEngine;

public class deleteDelayed : MonoBehaviour {

	// Use this for initialization
	void Start () {
				// Removes the whole object five seconds after it appears.
				Destroy(this.gameObject, 5);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
