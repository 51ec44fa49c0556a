/*
 * Switches in-game screens by moving this object to a height set by the screen's enum position,
 * and silences its audio when the Sound preference is 1.
 */
using UnityEngine;

public class InGameMenuSelect_Script : MonoBehaviour {

	public enum Screens
	{
		hud,
		pause,
		death,
		win
	}


	public Transform[] MenuList;

	public Screens startingScreen;

	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			transform.GetComponent<AudioSource>().volume=0;
		}
		else
		{
			transform.GetComponent<AudioSource>().volume=1;
			transform.GetComponent<AudioSource>().Play();
		}



		changeScreen(startingScreen);
	}

	public void changeScreen(Screens s)
	{
		transform.position = Vector3.zero;

	
		int k = (int)s;


		if(s==Screens.death || s==Screens.win)
		{
			MenuList[k].GetComponent<DeathScreen_Script>().init();
		}

		// For example, hud (0) sits at y -1000, pause at -950, death at -900 and win at -850.
		transform.position= new Vector3(0,50*k-1000,0);
	}

}
