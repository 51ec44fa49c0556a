/*
 * Shows one of three child menus by moving the other two 100 units down. The P key opens the pause
 * menu, and while the game is paused any touch or click closes the open menu.
 */
using UnityEngine;

public class Menu_Script : MonoBehaviour {

	public enum MenuTypes
	{
		PauseMenu,
		DeathMenu,
		hud,
		None
	}
	public MenuTypes CurrentMenuType;
	GameController_script gameController;
	Transform[] menuList;
	
	Transform pauseMenu, deathMenu, Hud;
	
	// Use this for initialization
	void Start () {
		
		CurrentMenuType = MenuTypes.hud;
		gameController = GameObject.Find("GameController").GetComponent<GameController_script>();
		
		// Order matters: indices 0 to 2 match PauseMenu, DeathMenu and hud in MenuTypes, which
		// SetMenu compares by number, and None (3) hides all three.
		menuList = new Transform[3];
		menuList[0] = transform.Find("PauseMenu");
		menuList[1] = transform.Find("DeathMenu");
		menuList[2] = transform.Find("Hud");
		
		
	
	}
	
	public void SetMenu(MenuTypes menu)
	{
		CurrentMenuType = menu;
		if(menu != MenuTypes.None)
		{
		for (int i=0; i<menuList.Length; i++)
		{
			if( i != (int)menu)
			{
				menuList[i].localPosition = new Vector3(0,-100,0);
			}
			
			else
			{
				menuList[i].localPosition = new Vector3(0,0,0);
			}
			
		}
		
		}
		else
		{
			for (int i=0; i<menuList.Length; i++)
			{
				menuList[i].localPosition = new Vector3(0,-100,0);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKeyDown(KeyCode.P))
		{
			SetMenu(MenuTypes.PauseMenu);
			gameController.pauseGame();
		}
	
		
		if(!gameController.GamePaused) 
			return;
		
		switch(CurrentMenuType)
			{
			case MenuTypes.PauseMenu:
				if(Input.touchCount>0||Input.GetMouseButtonDown(0))
				{
					SetMenu(MenuTypes.hud);
					gameController.unPauseGame();
				}
				
			break;
			
			case MenuTypes.DeathMenu:
			if(Input.touchCount>0||Input.GetMouseButtonDown(0))
			{
				// Returns to the hud without calling unPauseGame, so GamePaused stays set.
				SetMenu(MenuTypes.hud);
			}
			break;
			}
	

	}
}
