/*
 * Shows a tutorial of pages 15 units apart that the user swipes horizontally, with a back button
 * handled like the store's press-hold-release buttons. Scroll follows the mouse while it is held
 * and projects a fling from the last frame's movement. On release it eases the group to the
 * nearest page inside the range.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {


	public Transform[]  buttonTlist;
	public Transform	scrollGroup;
	public Camera   	cam;
	public MenuSelect_Script menuSelectScript_H;
	public int screensCount= 7;
	
	ActiveButton activeButton;
	
	int scrollFlag=0;
	float startingTransformPosition;
	float startingMousePosition;

	float wantedTransformPosition;
	float prevWantedTransformPosition;

	float scrollCurrentVelocity;
	float transformLocalPositionX;
	float lastWantedPosition;


	void Start()
	{
		// Converts the count into the last page index, so 7 screens give a range of 0 to -90.
		screensCount=screensCount-1;
	}

	// Update is called once per frame
	void Update () {

		getButtonClicks();

		Scroll();
	}

	
	
	void getButtonClicks()
	{
		int k=0;
		
		if(Input.GetMouseButtonDown(0))
		{
			activeButton = null;
			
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
	}


	void Scroll()
	{
		if(Input.GetMouseButton(0) )
		{
			// scrollFlag 0 means idle. The first held frame passes through 1 to record the start
			// points and moves on to 2, and later held frames drag.
			if(scrollFlag==0)
			{
				scrollFlag=1;
			}


			if(scrollFlag==1)
			{
				scrollFlag=2;
				startingMousePosition=Input.mousePosition.x;
				startingTransformPosition=scrollGroup.localPosition.x;
				prevWantedTransformPosition=startingTransformPosition;
			}


			else if(scrollFlag==2)
			{

				float currentMousePosition = Input.mousePosition.x;

				// Mouse movement maps to 20 units per screen height, and the drag may overshoot
				// the page range by 2 units at each end.
				wantedTransformPosition = startingTransformPosition - (startingMousePosition - currentMousePosition) * 20f/Screen.height;

				wantedTransformPosition = Mathf.Clamp(wantedTransformPosition,screensCount*-15-2,2);

				transformLocalPositionX = Mathf.Lerp(transformLocalPositionX,wantedTransformPosition,Time.deltaTime*25);

				scrollGroup.localPosition = new Vector3(
					transformLocalPositionX,
					scrollGroup.localPosition.y,
					scrollGroup.localPosition.z
					);


					// Fling: if the wanted position moves from -10 to -11 in one frame, velocity
					// is -1 and the target becomes -161, which is clamped to -90 with 7 screens.
					scrollCurrentVelocity= wantedTransformPosition-prevWantedTransformPosition;

					prevWantedTransformPosition = wantedTransformPosition;

					wantedTransformPosition += scrollCurrentVelocity * 150;


					wantedTransformPosition = Mathf.Clamp(wantedTransformPosition,screensCount*-15,0);

					lastWantedPosition=wantedTransformPosition;

			}


		}
		else
		{
			scrollFlag=0;
			print(wantedTransformPosition/15f);
			// Snaps to the nearest page: a last target of -37 gives -2.47, which rounds to -2, so
			// the group settles at -30.
			wantedTransformPosition = (Mathf.Round(lastWantedPosition/15f))*15;
				
				lastWantedPosition = Mathf.MoveTowards(lastWantedPosition, wantedTransformPosition, 2* Time.deltaTime);
			wantedTransformPosition = Mathf.Clamp(wantedTransformPosition,screensCount*-15,0);
			// Eases at a factor of 3 per second here, against 25 while dragging.
			transformLocalPositionX = Mathf.Lerp(transformLocalPositionX,wantedTransformPosition,Time.deltaTime*3);
			
			scrollGroup.localPosition = new Vector3(
				transformLocalPositionX,
				scrollGroup.localPosition.y,
				scrollGroup.localPosition.z
				);
		}
	}

}
