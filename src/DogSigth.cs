/*
 * Keeps a static list of living non-player CharacterStats inside this trigger and each frame picks
 * one within PlayerSight degrees of the parent's forward as DogTarget, showing the attack button
 * while a target is set. DogAttack places the dog on the player object and hands it DogTarget with
 * AttackMode on; DogScript's KillEnemy later removes the target from the list and clears
 * DogTarget.
 */
using UnityEngine;
using System.Collections.Generic;

public class DogSigth : MonoBehaviour {


	public static DogSigth Instance;
	public GameObject DogTarget;
	public GameObject DogAttackButton;

	public GameObject Dog;

	public float PlayerSight;
	/// <summary>
	/// Static, so all instances share it; entries are added on trigger enter and removed on trigger
	/// exit or by DogScript's KillEnemy.
	/// </summary>
	public static List<CharacterStats> trackingTargets = new List<CharacterStats>();
	Vector3 direction;



	public void Start () {

		Instance = this;
	
	}
	
	// Update is called once per frame
	public void Update () {


		for (int i = 0; i < trackingTargets.Count; i++) {


				// Destroyed entries compare equal to null under Unity's operator and are skipped
				// rather than removed.
				if(trackingTargets[i] != null){

				direction = trackingTargets[i].transform.position - transform.position;


					// Measured from the parent's forward; with PlayerSight 30, an enemy 20 degrees
					// off qualifies and one at 40 does not.
					float angle = Vector3.Angle(transform.parent.forward, direction.normalized);

						// The null check keeps the first match until something clears DogTarget.
						if(angle < PlayerSight && DogTarget==null){
							DogTarget = trackingTargets[i].gameObject;
							DogAttackButton.gameObject.SetActive(true);
						}

			}


		}

	if(!DogTarget){
			DogAttackButton.gameObject.SetActive(false);
		}



	}

	void EnableMouseLookAfterTutorial(){
		TutorialHandling.Instance.FPSCam.GetComponent<SmoothMouseLook>().enabled=true;
	}

	public void DogAttack(){
	

			if(DogTarget!=null){
				// Places the dog on the Player object's position and rotation, then leaves it
				// unparented.
				Dog.transform.parent = FPSPlayer.Instance.transform;
				Dog.gameObject.SetActive(true);
				Dog.transform.position = DogScript.Instance.Player.transform.position;
				Dog.transform.rotation = DogScript.Instance.Player.transform.rotation;
				Dog.transform.parent = null;


			// The first dog attack in the tutorial marks it complete and turns mouse look back on
			// 5 seconds later.
			if(TutorialHandling.Instance!=null && TutorialHandling.Instance.DogAttackButton==true){

					Invoke("EnableMouseLookAfterTutorial",5);
					TutorialHandling.Instance.DogAttackButton=false;
					TutorialHandling.Instance.GameComplete=true;
					TutorialHandling.Instance.OnlyOnceTrue();
			}

			SoundEffectsHelper.Instance.GoGoSoundEffect();

			Dog.GetComponent<DogScript>().Target = DogTarget;
			Dog.GetComponent<DogScript>().AttackMode = true;
		

			}
			
	}


		void OnTriggerEnter(Collider other)
		{
	
		// Only living enemies not already tracked are added, so the list holds no duplicates.
		if(other.GetComponent<CharacterStats>() && other.GetComponent<CharacterStats>().team != CharacterStats.Team.Player && other.GetComponent<CharacterStats>().health >0 && !trackingTargets.Contains(other.GetComponent<CharacterStats>()))
				{
					trackingTargets.Add(other.GetComponent<CharacterStats>());
					


				}
		}

		void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<CharacterStats> () && trackingTargets.Contains (other.GetComponent<CharacterStats> ())) {

				// Losing the current target from the trigger clears it and hides the button.
				if (other.GetComponent<CharacterStats>().gameObject == DogTarget) {
						DogTarget = null;
						DogAttackButton.gameObject.SetActive (false);
				}

			trackingTargets.Remove (other.GetComponent<CharacterStats> ());
		}
	}


}
