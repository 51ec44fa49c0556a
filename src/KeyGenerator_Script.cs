/*
 * Places collectible keys along a track of waypoints. Start copies the pose of each child named 1
 * to N into arrays and removes those children. It then spawns 20 keys on consecutive waypoints
 * from a start index, plus one gold key further on. A key passed to updatekye is moved after 2
 * seconds to the next waypoint, wrapping round the arrays.
 */
using UnityEngine;
using System.Collections;

public class KeyGenerator_Script : MonoBehaviour {

	public int[] startIndexList;
	public int startIndex;
	public Transform KeyPrefab;
	public Transform GoldKeyPrefab;

	[HideInInspector]
	public Vector3[] kPList_p;
	[HideInInspector]
	public Quaternion[] kPList_q;

	

	System.Collections.Generic.List<Transform> kList;


	int currentKPindex;

	Transform Player;


	int goldKeyIndex=10;

	int goldkeyRangeGap=200;

	// Use this for initialization
	void Start () {

		Player = GameObject.Find("player").transform;

		kPList_p = new Vector3[transform.childCount];
		kPList_q = new Quaternion[transform.childCount];

		int r = Random.Range(0,startIndexList.Length);
		
		// The random start is used only when a controller object exists; otherwise the first list
		// entry is always used.
		startIndex = startIndexList[0];
		print(r);
		if(GameObject.Find("controller"))
		{
			
			startIndex = startIndexList[r];
		}
		currentKPindex = startIndex;

		for(int i=0;i<transform.childCount;i++)
		{
			Transform pt = transform.Find((i+1)+"");
			kPList_p[i]= pt.position;
			kPList_q[i]= pt.rotation;
			// Destroy is deferred to the end of the frame, so childCount stays fixed while this
			// loop runs.
			Destroy(pt.gameObject);
		}

		for(int i=startIndex;i<startIndex+20;i++)
		{
			Transform newK = Instantiate(KeyPrefab) as Transform;
			newK.parent = transform;
			newK.position = kPList_p[i];
			newK.rotation = kPList_q[i];
			newK.name = "Key_"+currentKPindex;
			currentKPindex++;
		}

		goldKeyIndex = Random.Range(goldkeyRangeGap,50)+startIndex;
		Transform goldKey = Instantiate(GoldKeyPrefab) as Transform;
		goldKey.parent = transform;
		goldKey.position = kPList_p[goldKeyIndex%kPList_p.Length];
		goldKey.rotation = kPList_q[goldKeyIndex%kPList_p.Length];
	}
	
	public void updatekye(Transform k)
	{
		StartCoroutine("resetkye",k);


	}
	
	IEnumerator resetkye(object o)
	{
		yield return new WaitForSeconds(2);
		Transform k = o as Transform;
		resetkyeNow(k);

	}
	public void resetkyeNow(Transform k)
	{
		if(getKeyType(k)==KeyType.Gold)
		{
			goldKeyIndex+= Random.Range(goldkeyRangeGap,50);
			k.position = kPList_p[goldKeyIndex%kPList_p.Length];
			k.rotation = kPList_q[goldKeyIndex%kPList_p.Length];
		}
		else
		{
			// Example: with 100 waypoints and a start of 30, keys go on waypoints 30 to 49,
			// leaving this index at 50. The first reset key then goes to waypoint 50, and index
			// 100 wraps to 0.
			k.position = kPList_p[currentKPindex%kPList_p.Length];
			k.rotation = kPList_q[currentKPindex%kPList_p.Length];
			currentKPindex++;
		}
	}
	
	KeyType getKeyType(Transform key)
	{
		return key.Find("Collider").GetComponent<StarCollection_Script>().keyType;
	}
}
