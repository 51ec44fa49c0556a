/*
 * Holds the player's progress across scenes. It survives scene loads, loads or seeds key, game and
 * distance totals and three powerup counts from PlayerPrefs, then opens scene 1. startGame records
 * the runner and level and loads that level's scene. saveGame or saveGameAtFail then adds the
 * run's keys to the totals and writes everything back.
 */
using UnityEngine;

public class controller_script : MonoBehaviour {

	public int totalKeys;
	public int totalKeysagg;
	public int GamesPlayed;
	public int TotalDistance;
	public int[] powerupCount= {3,3,3};

	public runner selectedRunner;

	public int Level;
	public float distanceToRun;

	/// <summary>
	/// Run distance per level, indexed by the zero-based Level; a level outside 1 to 5 makes
	/// startGame throw.
	/// </summary>
	private int[] distanceList = {1000,2500,5000,7500,10000};

	public bool KilledByObs=true;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);

		// TotalKeys marks an existing save; a first run starts with 1000 keys and 3 of each
		// powerup.
		if (PlayerPrefs.HasKey("TotalKeys"))
		{
			totalKeys = PlayerPrefs.GetInt("TotalKeys");

			GamesPlayed = PlayerPrefs.GetInt("GamesPlayed");
			TotalDistance = PlayerPrefs.GetInt("TotalDistance");
			totalKeysagg = PlayerPrefs.GetInt("totalKeysagg");
			readPowerups();
		}
		else
		{
			totalKeys = 1000;
			PlayerPrefs.SetInt("TotalKeys",totalKeys);
			savePowerups();
			PlayerPrefs.Save();
		}

		Application.LoadLevel(1);
	}

	public bool saveGame(float keys){
		Debug.Log ("SaveGame");
		// Keys are rated against half the distance as a percentage: with distanceToRun 1000, 460
		// keys is 92 and 3 stars, 440 is 88 and 2, 420 is 84 and 1.
		if ((keys/(distanceToRun/2))*100>=91)
			selectedRunner.levelStars [Level] = 3;
		else if ((keys/(distanceToRun/2))*100>=86)
			selectedRunner.levelStars [Level] = 2;
		else if ((keys/(distanceToRun/2))*100>=80)
			selectedRunner.levelStars [Level] = 1;
		else
			selectedRunner.levelStars [Level] = 0;

		// The casts drop any fractional keys.
		totalKeys += (int)keys;
		totalKeysagg += (int)keys;
		TotalDistance += (int)distanceToRun;

		selectedRunner.save ();

		PlayerPrefs.SetInt("totalKeysagg",totalKeysagg);
		PlayerPrefs.SetInt ("TotalKeys", totalKeys);
		PlayerPrefs.SetInt ("GamesPlayed", GamesPlayed);
		PlayerPrefs.SetInt("TotalDistance",TotalDistance);

		PlayerPrefs.Save ();
		savePowerups ();
				// Returns false only when this run earned no stars.
				if (selectedRunner.levelStars [Level] == 0)
						return false;
				return true;
	}

	public void savePowerups()
	{
		PlayerPrefs.SetInt("Magnet",powerupCount[0]);
		PlayerPrefs.SetInt("Giant",powerupCount[1]);
		PlayerPrefs.SetInt("DoubleLife",powerupCount[2]);
		PlayerPrefs.Save();
	}

	private void readPowerups()
	{
		powerupCount=new int[3];
		powerupCount[0] = PlayerPrefs.GetInt("Magnet");
		powerupCount[1] = PlayerPrefs.GetInt("Giant");
		powerupCount[2] = PlayerPrefs.GetInt("DoubleLife");
	}

	/// <summary>
	/// Unlike saveGame, leaves stars and TotalDistance as they are, so the result reflects stars
	/// already stored for this level.
	/// </summary>
	public bool saveGameAtFail(float keys){
		totalKeys += (int)keys;
		totalKeysagg += (int)keys;
		selectedRunner.save ();
		PlayerPrefs.SetInt("totalKeysagg",totalKeysagg);
		PlayerPrefs.SetInt ("TotalKeys", totalKeys);
		PlayerPrefs.SetInt ("GamesPlayed", GamesPlayed);
		PlayerPrefs.Save ();
		if (selectedRunner.levelStars [Level] == 0)
			return false;
		return true;
	}


	public void startGame(runner r, int level){
		selectedRunner =r;
		// Level is zero-based: level 2 gives index 1, distance 2500 and the scene named level2.
		Level = level-1;
		distanceToRun = distanceList[Level];
		GamesPlayed++;
		PlayerPrefs.SetInt ("GamesPlayed", GamesPlayed);
		PlayerPrefs.Save ();
		Application.LoadLevel("level"+level);
	}

	/// <summary>
	/// Sets both totals without calling PlayerPrefs.Save.
	/// </summary>
	public void addKeys(int keysToAdd){
		totalKeys += keysToAdd;
		totalKeysagg += keysToAdd;
		PlayerPrefs.SetInt("totalKeysagg",totalKeysagg);
		PlayerPrefs.SetInt ("TotalKeys", totalKeys);
	}
}
