/*
 * Drag-scrolls its own transform vertically. While the left mouse button is held, the y position
 * follows the drag scaled by screen height; after release it eases toward a target that creeps
 * upward. The target is clamped to 0..25. scrollFlag tracks state: 0 idle, 1 just pressed, 2
 * dragging.
 */
using UnityEngine;

public class Sctoll_Script : MonoBehaviour 
{	
	int scrollFlag=0;

	float startingTransformPosition;
	float startingMousePosition;
	float wantedTransformPosition;
	float prevWantedTransformPosition;
	
	float scrollCurrentVelocity;
	
	/// <summary>
	/// The smoothed y starts at 0, not at the transform's current position.
	/// </summary>
	float transformLocalPositionY;


	
	void Start () {}
	
	void Update ()
	{
        Scroll();
	}		
	void Scroll()
	{
		if(Input.GetMouseButton(0))
		{
			// On the first held frame the flag goes 0 to 1 and then straight into the branch
			// below, which records the start positions in that same frame.
			if(scrollFlag==0)
				scrollFlag=1;
			if(scrollFlag==1)
			{
				scrollFlag=2;
				startingMousePosition = Input.mousePosition.y;
				startingTransformPosition = transform.localPosition.y;
				prevWantedTransformPosition = startingTransformPosition;
			}
			else if(scrollFlag==2)
			{
				
				float mousePosition = Input.mousePosition.y;
				// A drag of one full screen height moves the target 20 units. Dragging up by half
				// the screen makes startingMousePosition − mousePosition equal −H/2, so the target
				// becomes start + 10.
				wantedTransformPosition = startingTransformPosition - (startingMousePosition - mousePosition)*20/Screen.height;
				
				transformLocalPositionY = Mathf.Lerp(transformLocalPositionY,wantedTransformPosition, Time.deltaTime*25);
				transform.localPosition = new Vector3(transform.localPosition.x, transformLocalPositionY, transform.localPosition.z);
				
				// Velocity is the change in the target between frames. The target is then pushed
				// 150 times that amount ahead and clamped, but the next dragging frame recomputes
				// it from the mouse, so the push mostly shapes the glide after release.
				scrollCurrentVelocity = wantedTransformPosition-prevWantedTransformPosition;
				prevWantedTransformPosition = wantedTransformPosition;
				
				wantedTransformPosition = wantedTransformPosition + scrollCurrentVelocity*150;
				
				wantedTransformPosition = Mathf.Clamp(wantedTransformPosition, 0, 25);
			}
		}
		else
		{
			scrollFlag=0;
			// After release the target rises 1.5 units per second, stays within 0..25, and the
			// position eases toward it at rate 3 instead of 25.
			wantedTransformPosition += 1.5f*Time.deltaTime;
			wantedTransformPosition = Mathf.Clamp(wantedTransformPosition, 0, 25);
			
			transformLocalPositionY = Mathf.Lerp(transformLocalPositionY,wantedTransformPosition, Time.deltaTime*3);
			transform.localPosition = new Vector3(transform.localPosition.x, transformLocalPositionY, transform.localPosition.z);
		}
	}
}
