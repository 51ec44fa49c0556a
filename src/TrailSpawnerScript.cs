/*
 * Spawns a clone of sphere at this object's position and rotation each time spwanSpeed seconds
 * pass. Each clone goes under keyGroup and is named by a running count. After every 25 of them, a
 * checkpoint is also placed under checkpointGroup.
 */
using UnityEngine;

public class TrailSpawnerScript : MonoBehaviour {

	public Transform sphere;
	public float spwanSpeed = 0.5f;
	public Transform keyGroup;
	public Transform checkpoint;
	public Transform checkpointGroup;


	private float timer;
	private int count;
	private int numberOfKeys;
	private int numberOfCP;

	// Use this for initialization
	void Start () {
		timer = Time.time;
	}
	
	// Update is called every frame, if the MonoBehaviour is enabled.
	void Update ()
	{
		if(Time.time - timer > spwanSpeed){
			numberOfKeys++;
			Transform clone;

			clone =  Instantiate (sphere, transform.position, transform.rotation) as Transform;

			clone.parent = keyGroup;

			clone.name = numberOfKeys + string.Empty;

			count++;

			// A checkpoint is added at the same spot as the 25th key; checkpoint names run CP_0,
			// CP_1 and onward.
			if(count>=25)
			{
				clone = Instantiate(checkpoint, transform.position, transform.rotation) as Transform;
				clone.parent = checkpointGroup;
				clone.name = "CP_" + numberOfCP;
				count = 0;
				numberOfCP++;
			}

			// The timer resets only after a spawn, so a long frame still yields at most one key.
			timer= Time.time;
		}
	}
}
