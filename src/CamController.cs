/*
 * Keeps the camera trailing a point on the player's shadow and turned toward a separate view
 * point, easing both on each physics step; setNetCam and setDeathCam move the view point for their
 * shots.
 */
using UnityEngine;

public class CamController : MonoBehaviour {
	
	Transform player;
	Transform playerCamPoint;
	Transform viewPoint;
	Vector3 camStartPos;

	Transform thisTransform;
	Transform camHandle;


	public float smooth = 2;

	float camXRot= 14;


	float CamHeight;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("player/shadow").transform;
		viewPoint = player.Find("camViewPoint");
		playerCamPoint = player.Find("camPointer");
		
		camStartPos = transform.position;
		
		
		thisTransform = transform;
		
		camHandle= GameObject.Find("camHandle").transform;


		thisTransform.position= playerCamPoint.position;
	}


	public void init()
	{
			thisTransform.position= playerCamPoint.position;
	}
	
	void FixedUpdate () {


		// The easing factor is deltaTime*smooth*2. With smooth 2 and a 0.02 s step, the camera
		// closes 8% of the angle each step, which is twice the position rate below.
		Quaternion currentCamRot = Quaternion.LookRotation(viewPoint.position- transform.position);
		
		transform.rotation = Quaternion.Slerp(transform.rotation, currentCamRot, Time.deltaTime * smooth*2);
		
		camXRot = 14;


		thisTransform.position = Vector3.Lerp(thisTransform.position,playerCamPoint.position+new Vector3(0,CamHeight,0),Time.deltaTime*smooth);

		
	}
	
	float setAngle(float a)
	{
		if(a<0)
		{
			return 360-a;
		}
		
		return a;
	}


	public void setNetCam()
	{
		print("setNetCam");
		viewPoint.localPosition = new Vector3(0,1.5f,0);

	}


	public void setDeathCam()
	{
		print("DeathCamSet");
		viewPoint.localPosition = new Vector3(0,2.5f,0);
		// Jumps back to the scene-start position; FixedUpdate then eases the camera toward the
		// player again.
		transform.position = camStartPos;
	}
}
