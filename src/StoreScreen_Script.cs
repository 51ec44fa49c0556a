/*
 * Runs the key store screen: it labels purchase buttons from the plugin manager's key and price
 * lists and shows the player's total keys. Buttons follow a press-hold-release scheme: one is
 * chosen on mouse down, grows while the pointer stays over it, and acts only if the pointer is
 * still over it on release. Index 0 returns to the main screen, and indices 1 to 6 buy item index
 * minus one.
 */
using UnityEngine;

public class StoreScreen_Script : MonoBehaviour {

	public Transform[]  buttonTlist;
	public Camera   cam;

	public MenuSelect_Script menuSelectScript_H;
	PluginManager hPluginManager;

	ActiveButton activeButton;

	// Use this for initialization
	void Start () {
	
		activeButton = null;

		if(GameObject.Find("PluginManager"))
			hPluginManager= GameObject.Find("PluginManager").GetComponent<PluginManager>();

		setTotalKeysDisplay();
		if(hPluginManager!=null && hPluginManager.keyList.Length!=0)
		{
			// Button 0 is the back button, so labels start at 1 and read list entry i-1.
			for(int i=1;i<buttonTlist.Length;i++)
			{
				buttonTlist[i].parent.Find("Title").GetComponent<TextMesh>().text = hPluginManager.keyList[i-1]+" Keys";
				buttonTlist[i].parent.Find("Prize").GetComponent<TextMesh>().text = hPluginManager.priceList[i-1];
			}
		}
	}

	public void init()
	{
		setTotalKeysDisplay();
	}

	// Update is called once per frame
	void Update () {


		getButtonClicks();
	}


	void getButtonClicks()
	{
		int k=0;
		
		if(Input.GetMouseButtonDown(0))
		{
			activeButton = null;
			
			// If several buttons match, the last one in the list wins.
			for(k=0;k<buttonTlist.Length;k++)
			{
				if(buttonClicked(buttonTlist[k]))
				{
					activeButton = new ActiveButton(
						buttonTlist[k],
						buttonTlist[k].parent.localScale,
						1,
						k
						);
				}
				
			}
		}
		
		if(activeButton!=null)
		{
			if(buttonClicked(activeButton.buttonT))
			{
				//Press Aniamtion
				activeButton.growScale();
			}
			else
			{
				//Exit Animation
				activeButton.resetScale();

			}
			
		}
		
		
		if(Input.GetMouseButtonUp(0)&& activeButton!=null)
		{
			if(buttonClicked(activeButton.buttonT))
			{
				doButtonAction(activeButton.buttonIndex);
				
			}
			
			//Release
			activeButton.resetScale();
			activeButton=null;
			
			
		}
		
		// Escape is read with GetKey, so the main screen is requested on every frame the key is
		// held.
		if(Input.GetKey(KeyCode.Escape))
		{	print("Back");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
		}
		
	}


	bool buttonClicked(Transform b)
	{
		RaycastHit hit;
		
		if(Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition),out hit))
		{
			// Matching is by name, so any hit object that shares the button's name counts.
			if(hit.transform.name == b.name)
			{
				return true;
			}
			else
				return false;
			
		}
		else
			return false;
		
	}

	void doButtonAction(int index)
	{
		if(index==0)
		{	print("Back");
			menuSelectScript_H.changeScreen(MenuSelect_Script.Screens.main);
		}

		if(index==1)
		{
			print("IAP1");
			buyItem(index-1);
		}
		if(index==2)
		{
			print("IAP2");
				buyItem(index-1);
		}
		if(index==3)
		{
			print("IAP3");
			buyItem(index-1);
		}
		if(index==4)
		{
			print("IAP4");
			buyItem(index-1);
		}
		if(index==5)
		{
			print("IAP5");
			buyItem(index-1);
		}
		if(index==6)
		{
			print("IAP6");
			buyItem(index-1);
		}
	}

	void buyItem(int k)
	{
		// Without a plugin manager object, purchases do nothing.
		if(hPluginManager!=null)
			hPluginManager.buyItem(k);
	}


	public void setTotalKeysDisplay()
	{

		transform.Find("CurrentKyes/kyes").GetComponent<TextMesh>().text = menuSelectScript_H.controller.totalKeys+"";
	}
}
