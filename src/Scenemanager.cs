using UnityEngine;

/// <summary>
/// Shows the end of a run: the intro camera hands the runner its fail or win pose, and the in-game
/// menu shows the death or win screen.
/// </summary>
public class Scenemanager : MonoBehaviour {

	public void startFailScene(int runner){
		print("Fail scene for runner " + runner);
		FindObjectOfType<cameraAction>().setFailStat();
		GameObject.Find("Hud+Menu/MenuGroup").GetComponent<InGameMenuSelect_Script>().changeScreen(InGameMenuSelect_Script.Screens.death);
	}

	public void startWinScene(int runner){
		print("Win scene for runner " + runner);
		FindObjectOfType<cameraAction>().setWinStat();
		GameObject.Find("Hud+Menu/MenuGroup").GetComponent<InGameMenuSelect_Script>().changeScreen(InGameMenuSelect_Script.Screens.win);
	}
}
