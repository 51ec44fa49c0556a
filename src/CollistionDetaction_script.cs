using UnityEngine;
using System.Collections;

/// <summary>
/// Obstacle hit handling: each type names the move that passes it; any other state costs a heart or
/// kills the player.
/// </summary>
public class CollistionDetaction_script : MonoBehaviour {

	public enum HurdleTypes
	{
		Jump,
		slide,
		slideAndJump,
		DeathOnCollision,

	};

	public HurdleTypes type;
	
	
	bool colltionFlag;
	
	/// <summary>
	/// Having hearts left makes the HUD reset the double life, and the caller then ignores this
	/// hit.
	/// </summary>
	bool checkHearts(PlayerMovements playerMovment)
	{
		print("Hearts = "+playerMovment.hearts);
		if(playerMovment.hearts>0)
		{
			GameObject.Find("Hud+Menu/MenuGroup/Hud").GetComponent<Hud_Script>().resetDoubleLife();
			return true;
		}

		else 

			return false;
	}



	void OnCollisionEnter(Collision c)
	{
		// The flag blocks repeated contacts; it is cleared at once, or 10 seconds later when a
		// heart absorbed the hit.
		if(c.gameObject.tag.Contains("MainCollider")&&!colltionFlag)
		{

			colltionFlag=true;
			// The main collider sits two levels below the object that holds PlayerMovements.
			PlayerMovements playerMovment=c.gameObject.transform.parent.parent.GetComponent<PlayerMovements>();
			// A huge player passes through every obstacle type.
			if(playerMovment.isPlayerHuge)
			{
				colltionFlag=false;
				return;
			}

			if(type== HurdleTypes.slide)
			{
			if(playerMovment.playerCurrentState!= PlayerMovements.playerStates.sliding)
				{
					if(checkHearts(playerMovment))
					{
						StartCoroutine("deactivateColider");
						return;
					}
					else
						playerMovment.killPlayer();
				}
			}
			else if(type== HurdleTypes.Jump)
			{
				if(playerMovment.playerCurrentState!=PlayerMovements.playerStates.jumping)
				{
					if(checkHearts(playerMovment))
					{
						StartCoroutine("deactivateColider");
						return;
					}
					else
					{
						print("===>"+transform.parent.tag+"++"+transform.parent.name);
						if(transform.parent.name=="sandtrap")
						{
							playerMovment.killBySand(transform.position);
						}
						else if(transform.parent.tag=="net")
						{
							transform.parent.animation.Play("trigger");
							transform.parent.gameObject.SetActive(false);
							playerMovment.killByNet();
						}
						else
						{
							playerMovment.killPlayer();
						}
					}

				}
			}
			else if(type== HurdleTypes.slideAndJump)
			{
				// This obstacle is passed by either jumping or sliding; only a plain run fails.
				if(playerMovment.playerCurrentState== PlayerMovements.playerStates.running)
				{
					if(checkHearts(playerMovment))
					{
						StartCoroutine("deactivateColider");
						return;
					}
					else
						playerMovment.killPlayer();
				}
			}
			else if(type == HurdleTypes.DeathOnCollision)
			{
				if(checkHearts(playerMovment))
				{
					StartCoroutine("deactivateColider");
					return;
				}
				else
					playerMovment.killPlayer();
			}

			colltionFlag=false;
		}
		
		
	}
	

	
	IEnumerator deactivateColider()
	{
		yield return new WaitForSeconds(10);
		
		colltionFlag=false;	
	}
	
}
