/*
 * Holds one runner's per-level stars, unlock costs, lock flags and powerup counts. These are
 * persisted in PlayerPrefs under keys formed from the runner's name, a field name and an index.
 */
using UnityEngine;

public class runner {
	public string name;
	public float speed;
	public int index;
	public int[] levelStars;
	int numberOfLevels = 5;
	public int[] UnlockKeyRec;
	public bool[] locked;
	public bool runnerLooked;
	public int[] Powerups;
	
	/// <summary>
	/// name and locked stay null here.
	/// </summary>
	public runner(){ //only to make an empty one for quicker retrivil from the ArRaY
		 levelStars = new int[numberOfLevels];
		UnlockKeyRec = new int[numberOfLevels];
		Powerups = new int[3];
		runnerLooked = false;
	}

	public runner(string n, int[] keyList, float s, int ind, bool Playerlocked){
		name = n;
		speed = s;
		index = ind;
		runnerLooked = Playerlocked;
		
		levelStars = new int[numberOfLevels];
		UnlockKeyRec = new int[numberOfLevels];
		locked = new bool[numberOfLevels];
		Powerups = new int[3];
		
		//set defoult
		int i = 0;
		for(i = 0; i < numberOfLevels; i++){
			levelStars[i] = 0;
			UnlockKeyRec[i] = keyList[i];
			locked[i] = true;
		}
		//xhech if not first time play activity
		if(!PlayerPrefs.HasKey(name+"|locked|0")){
			save ();
			return;
		} else {
			for(i = 0; i < numberOfLevels; i++){
				levelStars[i] = PlayerPrefs.GetInt(name+"|levelStars|"+i);
				// Locks are stored as bool strings and parsed back.
				locked[i] = bool.Parse(PlayerPrefs.GetString(name+"|locked|"+i));
				runnerLooked = bool.Parse(PlayerPrefs.GetString(name+"|runnerLooked|"));
			}
			for(i = 0; i < 3; i++){
				Powerups[i] = PlayerPrefs.GetInt(name+"|Powerups|"+i);
			}
		}
	}
	/// <summary>
	/// Writes every field, then forces a PlayerPrefs save.
	/// </summary>
	public void save(){
		int i = 0;
		for(i = 0 ; i < numberOfLevels; i++){
			PlayerPrefs.SetInt(name+"|levelStars|"+i, levelStars[i]);
			PlayerPrefs.SetString(name+"|locked|"+i, locked[i]+"");
			PlayerPrefs.SetString(name+"|runnerLooked|", runnerLooked+"");
		}
		for(i = 0; i < 3; i++){
			PlayerPrefs.SetInt(name+"|Powerups|"+i, Powerups[i]);
		}
		PlayerPrefs.Save();
	}
}
