/*
 * Drives a physics projectile that is pushed along its local forward axis every frame, removed
 * after a fixed lifetime, and exploded once on its first collision. The blast gathers colliders in
 * a sphere and skips any whose line to the rocket is blocked. It scales damage down linearly with
 * distance and hands it to a handler chosen by the target's layer number, which may also update
 * kill counters, minimap items, enemy manager lists and dog targets. Every unblocked rigidbody
 * then gets an explosion impulse, the effect prefab is spawned, and the rocket is destroyed.
 * hitCollider, hitRigidbody and explosionDamageAmt are overwritten per target.
 */
using UnityEngine;

public class rocket : MonoBehaviour
{
	
    /// <summary>
    /// Prefab spawned at the rocket's position when it explodes; it must be assigned or the spawn
    /// at the end of the blast fails.
    /// </summary>
    public GameObject explosion;
    /// <summary>
    /// Scratch fields reused for each target inside the blast loop; their values only matter within
    /// one iteration.
    /// </summary>
    private Collider hitCollider;
    private Rigidbody hitRigidbody;
    private float explosionDamageAmt;
    /// <summary>
    /// Set on the first collision so later contacts before the deferred destroy do nothing.
    /// </summary>
    private bool exploded;
	
	/// <summary>
	/// Only colliders on these layers are gathered by the blast sphere, and trigger colliders are
	/// ignored whatever their layer.
	/// </summary>
	[Tooltip("Layers that will be hit by explosion.")]
    public LayerMask blastMask; //Layers that will be affected by explosion
    [Tooltip("Layers that will block explosion blast.")]
    public LayerMask obstructionMask; //Layers that will block explosion
    /// <summary>
    /// Magnitude of the force added every frame, not a target velocity, so the rocket keeps gaining
    /// speed while it flies.
    /// </summary>
    public float speed = 100f;
    /// <summary>
    /// Lifetime in seconds; a rocket that never touches anything is removed after this without
    /// exploding or spawning the effect.
    /// </summary>
    public float waitTime = 5f;
	[Tooltip("When hit points of object are depleted, object will explode.")]
    public float hitPoints = 100f; //When hit points of object are depleted, object explodes
    private float initialHitPoints = 100f; //Initial hit point value of object
    [Tooltip("Maximum damage dealt at center of explosion (damage decreases from center).")]
    public float explosionDamage = 200f; //Maximum damage that can be dealt
    [Tooltip("Delay before this object applies explosion force and damage to other objects;.")]
    public float damageDelay = 0.2f; //Wait time before object can start damaging other nearby objects
    [Tooltip("Explosive physics force applied to objects in blast radius.")]
    public float blastForce = 15f; //Physics force multiplier
    /// <summary>
    /// Used three ways: the sphere that gathers targets, the distance at which damage falls to
    /// zero, and the reach of the physics impulse.
    /// </summary>
    [Tooltip("Radius of explosion.")]
    public float radius = 7f; //Blast radius
   
    
    void Start()
    {
        Destroy(gameObject, waitTime);
    }

    void Update()
    {
        // A Rigidbody on this object is required; the default force mode is applied once per
        // rendered frame, so total push depends on frame rate.
        GetComponent<Rigidbody>().AddRelativeForce(0, 0, speed);
    }

    /// <summary>
    /// Runs on any collision, so the rocket explodes on whatever it touches first, and only once
    /// when it touches several things in the same physics step.
    /// </summary>
    void OnCollisionEnter()
    {  
        if (exploded)
            return;
        // The flag is set before any work so a second contact in the same step cannot run the
        // blast again while Destroy is still pending.
        exploded = true;
        //Collider center sphere (explosion radius) and blast mask (which controls which objects will be affected)
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius, blastMask, QueryTriggerInteraction.Ignore);
        // Each collider found is handled separately, so an object with several colliders in range
        // is damaged and pushed once per collider.
        for (int i = 0; i < colliders.Length; i++)
        {
            //Hitting itself casues collider error so this will prevent error
            if (colliders[i].transform != transform)
            {
                // The line runs from the target's pivot to the rocket; if any obstructionMask
                // collider lies between them, the target gets neither damage nor impulse.
                RaycastHit hit;
                //If raycast can reach object without being blocked by obstruction mask
                if (Physics.Linecast(colliders[i].transform.position, transform.position, out hit, obstructionMask, QueryTriggerInteraction.Ignore) == false)
                {
                    // This fetches the first Collider on the target's GameObject, which can differ
                    // from colliders[i] when the object has several.
                    hitCollider = colliders[i].GetComponent<Collider>();
                    // Linear falloff measured pivot to pivot: with 200 damage and radius 7,
                    // distance 0 gives 200, distance 3.5 gives 100, and 7 or more clamps to 0.
                    explosionDamageAmt = explosionDamage * Mathf.Clamp01(1 - (transform.position - colliders[i].transform.position).magnitude / radius);
                    
                    // Below 1 damage the layer handlers are skipped but the log and impulse still
                    // run; with the defaults that is beyond about 6.97 units.
                    if (explosionDamageAmt >= 1)
                    {
	                   // Handlers are chosen by raw layer index, so these numbers must match the
	                   // project's layer setup; any other layer takes no damage.
	                   switch (hitCollider.gameObject.layer)
	                   {
                           case 13: //Character
                                // Both checks are independent, so an object with CharacterDamage
                                // and LocationDamage receives the damage through each.
                                if (hitCollider.gameObject.GetComponent<CharacterDamage>())
                                {
                                    hitCollider.gameObject.GetComponent<CharacterDamage>().ApplyDamage(explosionDamageAmt, Vector3.zero, transform.position, transform, false, true, null, 0);
                                }
                                if (hitCollider.gameObject.GetComponent<LocationDamage>()) //For detailed damage: It is recommended to use location damage for best detailed damage effect.
                                {
                                    hitCollider.gameObject.GetComponent<LocationDamage>().ApplyDamage(explosionDamageAmt, Vector3.zero, transform.position, transform, false, true);
                                }
                                break;
                           case 0: //Default
                                //This allows requires class/component based approach for impact damage to objects,
                                //so object must have component script with ApplyDamage function (eg. BreakableObject)
                                print("Case 0");
                                // A Flak88-tagged object is destroyed outright regardless of
                                // damage, and since there is no break it also continues into the
                                // component checks below.
                                if(hitCollider.gameObject.tag == "Flak88")
                                {
                                    print("FLAK88");
                                    // The counter only changes when the singleton exists and
                                    // KillAllEnemies is set.
                                    if(EnemyCount1.Instance != null)
                                        if(EnemyCount1.Instance.KillAllEnemies)
                                        {
                                            EnemyCount1.Instance.Counter-=1;
										
                                            if(EnemyCount1.Instance.EnemyLeft)
                                                EnemyCount1.Instance.EnemyLeft.text = EnemyCount1.Instance.Counter.ToString();
					                        // Uses <= so the objective panel is triggered again on
					                        // any further decrement past zero.
					                        if(EnemyCount1.Instance.Counter <= 0)
						                        EnemyCount1.Instance.ActiveObjectivePanel();
                                        }

                                    // Flak88 objects must carry DestroyTank, as the result is used
                                    // without a null check.
                                    hitCollider.gameObject.GetComponent<DestroyTank>().DestroyedTank();
                                    // Only the Turret component is removed, not its GameObject.
                                    if(hitCollider.gameObject.GetComponentInChildren<Turret>())
                                        Destroy(hitCollider.gameObject.GetComponentInChildren<Turret>());
                                    SoundEffectsHelper.Instance.RPGBlastEffect();

                                    // Second sphere of fixed radius 60 with no layer mask, used
                                    // only for alerting nearby units, not for damage.
                                    Collider[] midTank = Physics.OverlapSphere(transform.position, 60);
                                    for (int a = 0; a < midTank.Length; a++)
                                    {
                                        // Only colliders that have CharacterStats, sit on layer 15
                                        // and have AlliesBehavior are alerted; FPSPlayer.Instance
                                        // must exist here.
                                        if(midTank[a].GetComponent<CharacterStats>())
                                            if(midTank[a].transform.gameObject.layer == 15) //Enemy
                                                if(midTank[a].GetComponent<AlliesBehavior>())
                                                    midTank[a].GetComponent<AlliesBehavior>().AlertEveryoneInsideRangeTowardsPlayer(20,FPSPlayer.Instance.GetComponent<CharacterStats>());
                                    }
                                    // Destroy is deferred until after the current frame's updates,
                                    // so the rest of the loop and the explosion spawn below still
                                    // run.
                                    Destroy (gameObject);
                                }

                                // Else-if chain: only the first of these component types found on
                                // the object receives the damage.
                                if (hitCollider.gameObject.GetComponent<BreakableObject>())
                                    hitCollider.gameObject.GetComponent<BreakableObject>().ApplyDamage(explosionDamageAmt);
                                else if (hitCollider.gameObject.GetComponent<ExplosiveObject>())
                                    hitCollider.gameObject.GetComponent<ExplosiveObject>().ApplyDamage(explosionDamageAmt);
                                else if (hitCollider.gameObject.GetComponent<MineExplosion>())
                                    hitCollider.gameObject.GetComponent<MineExplosion>().ApplyDamage(explosionDamageAmt);
                                 else if (hitCollider.gameObject.GetComponent<AppleFall>())
                                    hitCollider.gameObject.GetComponent<AppleFall>().ApplyDamage(explosionDamageAmt);
                                break;
                           case 11: //Allies player
                                if (hitCollider.gameObject.GetComponent<FPSPlayer>())
                                {
                                    hitCollider.gameObject.GetComponent<FPSPlayer>().ApplyDamage(explosionDamageAmt, null, false); //Apply damage to player
                                }
                                break;	
	                        case 15: //Enemy
                                // Only an object whose name is exactly "Scientist" takes this
                                // path; it loses its capsule collider and plays the death
                                // animation, and its health is never reduced.
                                if(hitCollider.transform.gameObject.name == "Scientist")
                                {
                                    // With the capsule gone, later overlap and line queries no
                                    // longer return this collider.
                                    Destroy(hitCollider.transform.GetComponent<CapsuleCollider>());
                                    hitCollider.transform.GetComponentInChildren<PointCollision>().BulletHitObjective();
                                    hitCollider.transform.GetComponentInChildren<Animator>().Play("death_from_the_front");
                                }
                                else
                                {
                                    // Main-objective enemies report a hit on every blast that
                                    // reaches them, not only the fatal one.
                                    if(hitCollider.transform.GetComponent<CharacterStats>().MainObjective == true)
                                        hitCollider.transform.GetComponentInChildren<PointCollision>().BulletHitObjective();
                                    
                                    // Health is reduced directly, so CharacterStats must be on the
                                    // same GameObject as the collider.
                                    hitCollider.transform.GetComponent<CharacterStats>().health -= explosionDamageAmt;

                                    // Re-runs for each later blast on an enemy already at zero or
                                    // below; only the counter is guarded by EnemyNotDied.
                                    if(hitCollider.transform.GetComponent<CharacterStats>().health <= 0)
                                    {
                                        RemoveFromDogSigth(hitCollider.gameObject);
                                        // Unlike the artillery case, this call has no null check,
                                        // so dying enemies must carry bl_MiniMapItem.
                                        hitCollider.transform.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                                        
                                        // All three conditions must hold before the kill is
                                        // counted, and EnemyNotDied is cleared so the same enemy
                                        // is never counted twice.
                                        if(EnemyCount.Instance != null)
                                        if(hitCollider.transform.GetComponent<CharacterStats>().EnemyNotDied == true)
                                            if (EnemyCount.Instance.KillAllEnemies)
                                            {
                                                hitCollider.transform.GetComponent<CharacterStats>().EnemyNotDied = false;
                                                EnemyCount.Instance.Counter--;
                                                if (EnemyCount.Instance.EnemyLeft)
                                                    EnemyCount.Instance.EnemyLeft.text = EnemyCount.Instance.Counter.ToString();
                                                if (EnemyCount.Instance.Counter <= 0)
                                                    EnemyCount.Instance.ActiveObjectivePanel();
                                            }

                                        // The enemy is taken out of enManager's
                                        // overrideUpdateOrder, toTick and AllEnemies collections
                                        // before KillCharacter runs.
                                        if(hitCollider.transform.GetComponent<EnemyAI>().enManager.overrideUpdateOrder.Contains(hitCollider.transform.GetComponent<EnemyAI>()))
                                            hitCollider.transform.GetComponent<EnemyAI>().enManager.overrideUpdateOrder.Remove(hitCollider.transform.GetComponent<EnemyAI>());
                                        
                                        if(hitCollider.transform.GetComponent<EnemyAI>().enManager.toTick.Contains(hitCollider.transform.GetComponent<EnemyAI>()))
                                            hitCollider.transform.GetComponent<EnemyAI>().enManager.toTick.Remove(hitCollider.transform.GetComponent<EnemyAI>());
                                        
                                        hitCollider.transform.GetComponent<EnemyAI>().enManager.AllEnemies.Remove(hitCollider.transform.GetComponent<EnemyAI>());
                                        hitCollider.transform.GetComponent<CharacterStats>().KillCharacter();
                                    }
                                }
                                break;
                          case 28: //Artillery
                                // The Turret component is two levels above the hit collider, so
                                // both parents must exist.
                                Destroy(hitCollider.transform.parent.parent.GetComponent<Turret>());
                                hitCollider.transform.GetComponent<RagdollEnable>().EnableRagdoll();
                                // Layer 2 is Ignore Raycast, as for a destroyed tank, so a later blast
                                // on the body does not count the unit again.
                                hitCollider.gameObject.layer = 2;
                                if(EnemyCount1.Instance != null)
                                    if(EnemyCount1.Instance.KillAllEnemies)
                                    {
                                        // Artillery is counted on every unobstructed hit reaching
                                        // this layer regardless of damage; the layer change below
                                        // keeps it from matching here again.
                                        EnemyCount1.Instance.Counter-=1;
					
                                        if(EnemyCount1.Instance.EnemyLeft)
                                            EnemyCount1.Instance.EnemyLeft.text = EnemyCount1.Instance.Counter.ToString();
					                    if(EnemyCount1.Instance.Counter <= 0)
						                    EnemyCount1.Instance.ActiveObjectivePanel();
                                    }
                                if(hitCollider.transform.GetComponent<bl_MiniMapItem>())
                                    hitCollider.transform.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                                
                                // The ragdolled body stays in the scene for 14 seconds before
                                // removal.
                                Destroy(hitCollider.transform.gameObject,14);
                                break;
                           case 17: //Enemy Tanks
                                // Together with the next check this forces the bar to zero, so any
                                // hit of at least 1 damage destroys an enemy tank whatever health
                                // it had.
                                if(hitCollider.transform.parent.GetComponent<EnemyHealth>().HealthBar.fillAmount != 0)
                                    hitCollider.transform.parent.GetComponent<EnemyHealth>().HealthBar.fillAmount = 0;
                                if(hitCollider.transform.parent.GetComponent<EnemyHealth>().HealthBar.fillAmount <= 0)
                                {
                                    if(EnemyCount1.Instance != null)
                                        if(EnemyCount1.Instance.KillAllEnemies)
                                            {
                                                EnemyCount1.Instance.Counter-=1;
					
                                                if(EnemyCount1.Instance.EnemyLeft)
                                                    EnemyCount1.Instance.EnemyLeft.text = EnemyCount1.Instance.Counter.ToString();
					                            if(EnemyCount1.Instance.Counter <= 0)
						                            EnemyCount1.Instance.ActiveObjectivePanel();
                                            }
                                    // TankCount is static and decremented before the display
                                    // update is requested.
                                    if(EnemyTankCount.Instance != null)
                                        {
                                            EnemyTankCount.TankCount--;
                                            EnemyTankCount.Instance.UpdateTankCount();
                                        }
                                    // The tank's parent must carry DestroyTank and bl_MiniMapItem;
                                    // the whole parent object is then destroyed.
                                    hitCollider.transform.parent.GetComponent<DestroyTank>().DestroyedTank();
                                    hitCollider.transform.parent.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                                    Destroy(hitCollider.transform.parent.gameObject);
                                }
                                break;
                       // Unlisted layers take no damage but still receive the impulse below.
                       default: //None
                                break;
	                   }                  
                    }
					
                    // Logs every unobstructed collider, including those that fell below the damage
                    // threshold.
                    print("Case :" + hitCollider.gameObject.layer);
                    
                    // Only a Rigidbody on the collider's own GameObject is pushed; a child
                    // collider whose body sits on a parent gets no force.
                    if(colliders[i].transform.GetComponent<Rigidbody>())
                    {
                        hitRigidbody = colliders[i].transform.GetComponent<Rigidbody>();
                        // Scaling by mass makes the velocity change independent of mass: with
                        // blastForce 15, a mass of 2 gets impulse 30 and a velocity change of 15
                        // at the centre, fading with distance; upward modifier 3 lowers the
                        // explosion point so bodies are lifted as well as pushed.
                        hitRigidbody.AddExplosionForce(blastForce * hitRigidbody.mass, transform.position, radius, 3.0f, ForceMode.Impulse);
                    }
                }
        	}
                
        }//end loop
        // Spawned with no rotation, after all targets are handled.
        Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy (gameObject);
    }


    /// <summary>
    /// Stops the dog tracking a killed enemy, and drops it as the dog's target, so a dog running at
    /// it turns back without a bite.
    /// </summary>
    public void RemoveFromDogSigth(GameObject obj)
    {
        // trackingTargets is static and keyed by the enemy's CharacterStats, so an object without
        // that component matches no entry.
        DogSigth.trackingTargets.Remove(obj.GetComponent<CharacterStats>());
        // Both targets are compared by GameObject reference and cleared only when they point at
        // this exact object.
        if (DogSigth.Instance != null && DogSigth.Instance.DogTarget == obj)
            DogSigth.Instance.DogTarget = null;
        if (DogScript.Instance != null && DogScript.Instance.Target == obj)
            DogScript.Instance.Target = null;
    }
}
