using UnityEngine;

public class ActiveButton {
	
	public Transform buttonT; //put to null when button is inactive
	public int buttonType;
	public Vector3 scaleHolder = Vector3.zero; //the scale of the transform before tweaking
	public int buttonIndex;
	
	
	public ActiveButton(){
		buttonT = null;
		scaleHolder = Vector3.zero;
		buttonType = -1;
		buttonIndex = -1;
	}
	
	public ActiveButton(Transform t, Vector3 v3, int type, int index){
		buttonT = t;
		scaleHolder = v3;
		buttonType = type;
		buttonIndex = index;
	}
	
	public void growScale(){
		// The growth is inversely proportional to the button's own x scale: with x = 1 it is
		// 0.4/15 ≈ 0.027. z is offset by 1.
		float factor = .4f/buttonT.localScale.x /15;
		// The parent is scaled from the scale saved at press time, so repeated calls do not add
		// up.
		buttonT.parent.localScale = scaleHolder + new Vector3(factor,factor,1); //buttons has all its objects that i dont want to be affected as children
	}
	
	public void resetScale(){
		buttonT.parent.localScale = scaleHolder;
	}
}
