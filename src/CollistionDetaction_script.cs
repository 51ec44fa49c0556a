/*
 * Decides what happens when the player's main collider hits a hurdle. Each type has a move that
 * clears it: sliding, jumping, either one, or none. Failing that, the player survives while hearts
 * remain, or is killed in a way that depends on the hurdle's parent. A flag blocks repeat hits: a
 * survived hit keeps it set for 10 seconds through deactivateColider, and every other outcome
 * clears it at the end.
 */
using UnityEngine;
using System.Collections;

public class CollistionDetaction_script : MonoBehaviour {

	public enum HurdleTypes
	{
		Jump,
		slide,
		slideAndJump,
		DeathOnCollision,

	};

	public HurdleTypes type;
	
	
	bool collisionFlag;
	
	bool checkHearts(PlayerMovements playerMovement)
	{
		print("Hearts = "+playerMovement.hearts);
		if(playerMovement.hearts>0)
		{
			GameObject.Find("Hud+Menu/MenuGroup/Hud").GetComponent<Hud_Script>().resetDoubleLife();
			return true;
		}

		else 

			return false;
	}



	void OnCollisionEnter(Collision c)
	{
		if(c.gameObject.tag.Contains("MainCollider")&&!collisionFlag)
		{

			collisionFlag=true;
			// The PlayerMovements component sits two levels above the collider object.
			PlayerMovements playerMovement=c.gameObject.transform.parent.parent.GetComponent<PlayerMovements>();
			// A huge player passes through every hurdle type.
			if(playerMovement.isPlayerHuge)
			{
				collisionFlag=false;
				return;
			}

			if(type== HurdleTypes.slide)
			{
			if(playerMovement.playerCurrentState!= PlayerMovements.playerStates.sliding)
				{
					if(checkHearts(playerMovement))
					{
						StartCoroutine("deactivateColider");
						return;
					}
					else
						playerMovement.killPlayer();
				}
			}
			else if(type== HurdleTypes.Jump)
			{
				if(playerMovement.playerCurrentState!=PlayerMovements.playerStates.jumping)
				{
					if(checkHearts(playerMovement))
					{
						StartCoroutine("deactivateColider");
						return;
					}
					else
					{
						print("===>"+transform.parent.tag+"++"+transform.parent.name);
						// Failed jumps over a sand trap or a net get their own death; the net also
						// plays its trigger animation and is hidden.
						if(transform.parent.name=="sandtrap")
						{
							playerMovement.killBySand(transform.position);
						}
						else if(transform.parent.tag=="net")
						{
							transform.parent.animation.Play("trigger");
							transform.parent.gameObject.SetActive(false);
							playerMovement.killByNet();
						}
						else
						{
							playerMovement.killPlayer();
						}
					}

				}
			}
			else if(type== HurdleTypes.slideAndJump)
			{
				// Only a running player is hit here, so either sliding or jumping clears this
				// hurdle.
				if(playerMovement.playerCurrentState== PlayerMovements.playerStates.running)
				{
					if(checkHearts(playerMovement))
					{
						StartCoroutine("deactivateColider");
						return;
					}
					else
						playerMovement.killPlayer();
				}
			}
			else if(type == HurdleTypes.DeathOnCollision)
			{
				if(checkHearts(playerMovement))
				{
					StartCoroutine("deactivateColider");
					return;
				}
				else
					playerMovement.killPlayer();
			}

			collisionFlag=false;
		}
		
		
	}
	

	
	IEnumerator deactivateColider()
	{
		yield return new WaitForSeconds(10);
		
		collisionFlag=false;	
	}
	
}
