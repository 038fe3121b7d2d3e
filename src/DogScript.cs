/*
 * Drives a companion dog's NavMeshAgent as a small state machine: while the player has hit points
 * it either follows Target near the player or, in attack mode, runs to an enemy, bites it and
 * kills it through chained Invoke calls. DogSigth starts an attack by setting Target and
 * AttackMode, and reads the player object through the static Instance. After a kill, Target
 * becomes PlayerBack, and once the dog passes the dot-product check there it deactivates itself
 * and Target returns to Player. When the player's hit points reach zero, the death clip plays once
 * and the dog's animation and stats components are then destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DogScript : MonoBehaviour {

	private UnityEngine.AI.NavMeshAgent agent;

	public GameObject Target;
	public GameObject Player;
	public GameObject PlayerBack;

	public  bool AttackMode;

	public float AgentrotSpeed;

	private float DefaultStoppingDistance;
	         
	/// <summary>
	/// Holds the last DogScript to run Awake; DogSigth uses it to read Player.
	/// </summary>
	public static DogScript Instance;

	public bool TargetToPlayer;

	private float DefaultSpeed;

	private float distance;

	/// <summary>
	/// One-shot gates: the two sound flags are re-armed in KillEnemy, OnlyOnceAttackFunc during the
	/// approach, and OnlyOnceDieAnimation is not reset anywhere here.
	/// </summary>
	private bool OnlyOnceSound = true;
	private bool OnlyOnceSound2 = true;
	private bool OnlyOnceAttackFunc = true;
	private bool OnlyOnceDieAnimation = true;
   

	public float AttackRunSpeed =4.5f;


	public void Awake()
	{
		Instance = this;
		Target = Player;
		agent = GetComponent <UnityEngine.AI.NavMeshAgent>();
		DefaultSpeed = 6f;
		// Cached so KillEnemy can restore it after the attack approach sets 1.5; the agent stays
		// disabled until the first Update enables it.
		DefaultStoppingDistance = agent.stoppingDistance;
		agent.enabled = false;
	}

	void Start () {

		// Detaches the dog so it moves independently of its former parent.
		transform.parent = null;
	
	}
	
	// Update is called once per frame
	public void Update ()
{
	
		agent.enabled = true;

		if(FPSPlayer.Instance.hitPoints >0) 
		{

		if(Target){
			// Turns toward the agent's previous destination before the new one is set.
			InstantlyTurn(agent.destination);
			agent.SetDestination(Target.transform.position);

		}

			if(AttackMode == false){

				if(Target == PlayerBack){

					// dir points from the player to the dog and forward is PlayerBack's unit
					// forward, so the dot is how far ahead along that forward the dog is; below 2
					// units it hides itself and goes back to following Player.
					Vector3 dir =  transform.position -FPSPlayer.Instance.transform.position;
					Vector3 forward = Target.transform.TransformDirection(Vector3.forward);
					print("Dot : "+Vector3.Dot(forward,dir));

					if(Vector3.Dot(forward,dir)<2){
						gameObject.SetActive(false);
						Target = Player;
					}

				}

				// Arrived according to pathComplete: stand idle; otherwise run with a speed chosen
				// by distance to the player.
				if(pathComplete()){

					if(Target == PlayerBack){
						Target = Player;
					
					}else{
						Vector3 dir =  transform.position -Target.transform.position;
						Vector3 forward = Target.transform.TransformDirection(Vector3.forward);
					}


					GetComponent<Animation>().CrossFade("Idled");

					if(TargetToPlayer){
						TargetToPlayer = false;
					}

		
				}else{


				distance = Vector3.Distance(transform.position,FPSPlayer.Instance.transform.position); 


						if(TargetToPlayer==false){
					
							// With DefaultSpeed 6, a dog 10 or more units away gives speed 90,
							// otherwise 36.
							if(distance >=10){
								agent.speed = DefaultSpeed*15;

							}else{

								agent.speed = DefaultSpeed*6;

							}

						}else
						{

							agent.speed = DefaultSpeed*6;
						}

				GetComponent<Animation>().CrossFade("Run");



				}

		}else{

	

				if(pathComplete()){ // is AtackMode  and Dog complete his path to his Target


			if (Target != null) {
									
				// Disables the enemy's collider, flags it as bitten and puts its AI into the alert
				// state.
				Target.GetComponent<CapsuleCollider>().enabled = false;
				Target.GetComponent<CharacterStats> ().DogAttacking = true;
				Target.GetComponent<EnemyAI>().aiStates = EnemyAI.AIstates.alert;


				// While OnlyOnceAttackFunc is still true, the dog snaps to face the target each
				// frame until the AttackFunc call is scheduled.
				if (OnlyOnceAttackFunc == true) {

					GetComponent<Animation>().CrossFade("Attack");
					Vector3 dir = (Target.transform.position - transform.position).normalized;
					Quaternion rotate = Quaternion.LookRotation (dir);
				
					transform.rotation = rotate;

				}
							

					if(OnlyOnceSound2 == true){
						SoundEffectsHelper.Instance.EnemyDogBiteSoundEffect();
							OnlyOnceSound2 = false;
					}
						Target.GetComponent<Animator>().Play("DogBite");
			

						// AttackFunc runs after one Attack clip length, queues a second Attack and
						// schedules KillEnemy after another clip length, so the kill lands about
						// two clip lengths after the bite starts.
						if(GetComponent<Animation>().IsPlaying("Attack")  && OnlyOnceAttackFunc == true){
							Invoke("AttackFunc",GetComponent<Animation>().GetClip("Attack").length);
							OnlyOnceAttackFunc = false;

					}


		       }


				TargetToPlayer = true;
					
				}else{ // is AtackMode  and Dog didn't complete his path to his Target



					if(Target){
						

							// The smaller stopping distance makes pathComplete report arrival only
							// about 1.5 units from the enemy.
							agent.speed = AttackRunSpeed;

							TargetToPlayer = true;
							agent.stoppingDistance = 1.5f;

							// Within 7 units, bark once, make the enemy target the dog and alert
							// its allies within 50 units.
							if(Vector3.Distance(transform.position, Target.transform.position) <7)
							{

								if(OnlyOnceSound == true){
									SoundEffectsHelper.Instance.DogBarkSoundEffect();
									OnlyOnceSound = false;
								}

								Target.GetComponent<EnemyAI>().target = transform.GetComponent<CharacterStats>();

								Target.GetComponent<EnemyAI>().GetComponent<AlliesBehavior>().AlertEveryoneInsideRange(50);
							}

							// Re-armed on every approach frame so a new bite sequence can start on
							// arrival.
							OnlyOnceAttackFunc = true;

							GetComponent<Animation>().CrossFade("Run");

					
				}else{

						// The target is gone, so the attack is dropped and the dog heads to
						// PlayerBack.
						TargetToPlayer = true;
						AttackMode=false;
						Target = PlayerBack;
				}


				}

			}

		}else{  // Player Die

			// Plays the death clip once; DisableObj runs after the clip's length.
			if(OnlyOnceDieAnimation == true){
			GetComponent<Animation>().Play("Death01");
			Invoke("DisableObj",GetComponent<Animation>().GetClip("Death01").length);
			OnlyOnceDieAnimation = false;
			}
	
		}

}


void DisableObj(){

	Destroy(GetComponent<Animation>());
	Destroy(GetComponent<CharacterStats>());




}

void InstantlyTurn(Vector3 destination) {
		// Within 0.1 units there is no useful direction to look along, so no turn happens.
		if ((destination - transform.position).magnitude < 0.1F) {
			return;
		}
		var rotation = Quaternion.LookRotation((destination - transform.position).normalized);
		// Slerp moves a fraction Time.deltaTime times AgentrotSpeed per frame, for example 0.02
		// times 5 gives a tenth of the way.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * AgentrotSpeed);
	}

void AttackFunc(){


				// CompleteOthers starts this Attack only after the current one finishes.
				GetComponent<Animation>().PlayQueued("Attack",QueueMode.CompleteOthers);

				Invoke("KillEnemy",GetComponent<Animation>().GetClip("Attack").length);
		

}

void KillEnemy(){


		// Runs after the bite sequence and does nothing if the target has been destroyed
		// meanwhile.
		if(Target){

			if(Target.transform.GetComponent<CharacterStats>() != null && Target.transform.GetComponent<CharacterStats>().MainObjective == true){

				Target.transform.GetComponentInChildren<PointCollision>().BulletHitObjective();
			}

			if(Target.GetComponent<bl_MiniMapItem>()){
				Target.GetComponent<bl_MiniMapItem>().DestroyItem(true);
			}

			if(Target.GetComponent<CharacterStats>()){
				Target.GetComponent<CharacterStats>().health=0;
			}

	    // Taking the enemy off DogSigth's list keeps it from being picked again, and clearing
	    // DogTarget lets the next enemy in sight be chosen.
	    DogSigth.trackingTargets.Remove(Target.GetComponent<CharacterStats>());
	    DogSigth.Instance.DogTarget = null;

        if (DogSigth.trackingTargets.Count <= 0)
        {
            DogSigth.Instance.DogAttackButton.gameObject.SetActive(false);
        }
		agent.stoppingDistance = DefaultStoppingDistance;
		if(Target.GetComponent<Animator>()){
			Target.GetComponent<Animator>().SetBool("Dead",true);
		}

		if(EnemyCount.Instance!=null){
				
		// In kill-all mode each dog kill lowers Counter by 1 and updates the label; at zero or
		// below the objective panel opens.
		if (EnemyCount.Instance.KillAllEnemies==true) {
					
					
				EnemyCount.Instance.Counter -= 1;
					if(EnemyCount.Instance.EnemyLeft){
					EnemyCount.Instance.EnemyLeft.text = EnemyCount.Instance.Counter.ToString ();
					}
					if (EnemyCount.Instance.Counter <= 0) {
					EnemyCount.Instance.ActiveObjectivePanel ();
						}


				
				}
		}


				if(Target.transform.GetComponent<EnemyAI>() && Target.transform.GetComponent<EnemyAI>().WeaponPickup){
						Target.transform.GetComponent<EnemyAI>().WeaponPickup.gameObject.SetActive(true);
				
				}

		// Sends the dog back toward the player and re-arms the bark and bite sounds for the next
		// attack.
		AttackMode=false;
		Target = PlayerBack;
		OnlyOnceSound = true;
		OnlyOnceSound2 = true;

				}
}




	bool pathComplete()
	
{

		// Arrival means the destination is within stoppingDistance and the agent has no path or
		// zero velocity; for example, 1.2 units away with stoppingDistance 1.5 but still moving
		// returns false.
		if(Vector3.Distance(agent.destination, agent.transform.position) <= agent.stoppingDistance)
		{
			if(!agent.hasPath || agent.velocity.sqrMagnitude == 0f)
			{
				return true;
			}
		}
		return false;

}

}
