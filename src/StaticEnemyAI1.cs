/*
 * Runs an enemy that stays in place and, once the player comes within the shared activation
 * distance, turns to face the player and cycles through attack, lie-down, laying and stand-up
 * animations on a timer. Update checks the stop flag, the pause flag, player health and two
 * distances. Inside attack range it calls Attack, which raycasts toward the player, lowers the
 * static player health and schedules sounds, flame sparks and bullet bursts. BulletFire spaces
 * shots by fireRate and pauses after 15 shots. Start has to run before Update because it fills in
 * _me and tempspeed.
 */
using UnityEngine;

[System.Serializable]
public class StaticEnemyAI1 : MonoBehaviour
{
	public AnimationClip walkAnim;	
	public AnimationClip runAnim;	
	public AnimationClip pointingGunAnim;
	
	public AnimationClip fireStandingAnim;
	public AnimationClip fireWalkingAnim;
	public AnimationClip fireRunningAnim;
	public AnimationClip fireSittingAnim;
	public AnimationClip fromStandToSquatAnim;
	public AnimationClip fromSquatToStandAnim;
	public AnimationClip dyingonBackAnim;
	public AnimationClip dyingOnBeltAnim;
	public AnimationClip idleAnim;
	public AnimationClip attackAnim;
	
	public AnimationClip layingAnim;
	public AnimationClip FromStandingAnim;
	public AnimationClip FromLayingAnim;
	
	public GameObject damageGO;
	
	
	
	public  Transform bullet;
	public  Transform bulletPosition;
	public  AudioClip enemyAudio;
    /// <summary>
    /// Earliest Time.time at which BulletFire will spawn another bullet.
    /// </summary>
    float nextFire;
    float fireRate = 0.5F;
    float bulletSpeed=10.0F;
    /// <summary>
    /// Whole second until which firing is held after a burst. Because Time.time is truncated, a
    /// burst ending at 10.7 s sets 13, which is a pause of 2.3 s.
    /// </summary>
    int stopFiringUntil;
	int countBullets;
	bool isMachineFire=false;
	
	public PlayerRotation SPlayerRotation;
	
	
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie1;
	public AudioClip enemyDie2;
	
	public Transform player;
    public Transform model;
	Transform _me; // ensure correct transform, even if scripted on a child object
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	
	public Transform flamePos;
	
    /// <summary>
    /// Holds the inspector value of localSpeed so it can be restored after being zeroed inside
    /// attack range.
    /// </summary>
    float tempspeed;
   	public float localSpeed = 5.0F;
	public float attackDist = 5;
	float time;
	float alpha;
	
	
	
	bool isZombieHit=false;
	bool isZombieRun=false;
	[System.NonSerialized]
	public static int enemyActivationDistance = 65;
	[System.NonSerialized]
	public static bool isZombieHitPlayer=false;
	public bool isDrawBloodTexture=false;
	public Texture bloodTexture;
	/// <summary>
	/// Seconds into the attack cycle, used by Attack to choose a phase. Recount, AttackAnimation1
	/// and layAnimation1 overwrite it.
	/// </summary>
	public float RandomTime;
	
	public GameObject flame;
	
	public PlayerProperties PlayerPropertiesVar;
	
	// Use this for initialization
	void Start ()
	{
		this.gameObject.rigidbody.useGravity = true;
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me) _me = transform;
		// The attack clip loops until another clip replaces it, while idle plays once and stops.
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		// Replaces any texture set in the inspector with the asset named damage from a Resources
		// folder.
		bloodTexture = (Texture)Resources.Load("damage",typeof(Texture));
	}
	
	
	
	// Update is called once per frame
	void Update ()
    {
		
		// A static flag on another enemy class freezes this enemy and stops all of its clips.
		if(SniperEnemyAI.enemiesStop)
		{
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
		}
		else if(ButtonPressed.PaussedPress)
        {
		          model.animation.Stop();
				  this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
           
        }
		
		else
		{
			
			if(model.transform.animation.IsPlaying("hit1") || model.transform.animation.IsPlaying("fallBack") 
				|| model.transform.animation.IsPlaying("fallToFace"))
            if(ButtonPressed.PaussedPress)
       		{
			          model.animation.Stop();
			          this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			          
       		}
				
			// Once the player is dead, the enemy stops attacking and plays idle.
			if(PlayerProperties.playerHealth <= 0)
			{
				model.animation.Stop(attackAnim.name);
				model.animation.Play(idleAnim.name);
			}
			
			else if ( Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance)
			{
				
				this.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
				
										
				if(!model.animation.IsPlaying("Daying_on_belt") || !model.animation.IsPlaying("Daying_on_back") || !model.animation.IsPlaying("MG_Die_on_back")
					|| !model.animation.IsPlaying("MG_Die_on_back"))
					this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
				if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back")
					|| model.animation.IsPlaying("MG_Die_on_back"))
					{
						this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						damageGO.SetActive(false);
					}
				
			  // Out of attack range: unless PlayerFire.Fire is set, idle plays, the attack clip
			  // stops and the saved speed comes back, provided no death clip is playing.
			  if ( Vector3.Distance(_me.position, player.position) > attackDist)
				{
					this.gameObject.rigidbody.useGravity = true;
					
					if(!model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("Daying_on_back") 
						&& !model.animation.IsPlaying("MG_Die_on_back")
					   && !model.animation.IsPlaying("MG_Die_on_back"))
					{
				        if(!PlayerFire.Fire)
					          model.animation.Play(idleAnim.name);
				          model.animation.Stop(attackAnim.name);
						  localSpeed = tempspeed;
						  isZombieHitPlayer=false;
					}
					// Moves the model back onto its parent's origin.
					model.transform.localPosition = new Vector3(0, 0,0);
					
					damageGO.SetActive(false);
				}
				else if ( Vector3.Distance(_me.position, player.position) <= attackDist)
				{
					
					// Zero speed makes the forward step in Attack move nothing while in range.
					localSpeed=0;
					
					// Only the Stop call on the next line depends on this check. Attack runs
					// either way.
					if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back")
						|| model.animation.IsPlaying("MG_Die_on_back"))
						
					model.animation.Stop(attackAnim.name);
					
					Attack();
					
					
					this.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
				}
				else 
				{
					damageGO.SetActive(false);
				model.animation[attackAnim.name].layer = -1;
					localSpeed = tempspeed;
				}
			}
			else
			{
				
				this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
			}
			
			
			
			 // Keeps speed at zero when the player is dead and within attackDist of this
			 // transform.
			 if( Vector3.Distance(playerForDist.position, this.transform.position) <= attackDist && PlayerProperties.playerHealth <= 0 )
			{
				localSpeed = 0;
			}
			
		}
		
    }
	
	/// <summary>
	/// Phases by RandomTime: 0–2.5 s is the looping attack at 1.5× speed, 2.5–3.3 s plays
	/// FromStandingAnim, 3.3–5.8 s plays laying at half speed, 5.8–6.6 s plays FromLayingAnim, and
	/// 6.6 s or more resets to 0. For example, 3.0 plays FromStandingAnim. A value exactly on a
	/// boundary starts nothing new that frame.
	/// </summary>
	public virtual void Attack()
	{
		
		if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_on_back") || model.animation.IsPlaying("MG_Die_on_back")
			|| model.animation.IsPlaying("hit1"))
			return;
		
		RandomTime+=Time.deltaTime;
		
		print("Count="+RandomTime);
		
		
		
				
		if(RandomTime > 0 && RandomTime < 2.5f)
				{
						model.animation.Play(attackAnim.name);
						model.animation[attackAnim.name].speed = 1.5f; 
				}	
				if(RandomTime > 2.5f && RandomTime < 3.3f)
				{
					model.animation.Play(FromStandingAnim.name);
				}
				if(RandomTime > 3.3f && RandomTime < 5.8f)
				{
					model.animation.Play(layingAnim.name);
					model.animation[layingAnim.name].speed =0.5f;
				}
				if(RandomTime > 5.8f && RandomTime < 6.6f)
				{
					model.animation.Play(FromLayingAnim.name);
				}
				if(RandomTime >= 6.6f)
					RandomTime=0;
				
		this.gameObject.rigidbody.useGravity = true;
		
		// Putting these four clips on layer 1 lets them override default-layer clips such as idle.
		model.animation[attackAnim.name].layer = 1;
		model.animation[layingAnim.name].layer = 1;
		model.animation[FromLayingAnim.name].layer = 1;
		model.animation[FromStandingAnim.name].layer = 1;
		
		model.rotation = Quaternion.Slerp(model.rotation,
					Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
					
		model.eulerAngles = new Vector3(0,model.eulerAngles.y,0.0f);
		// With localSpeed 5 and deltaTime 0.02 the step is 0.1 units along the model's facing.
		// From Update's attack branch localSpeed is 0.
		Vector3 forward = model.TransformDirection(0, 0, localSpeed);
		
		this.rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
		
		model.animation.Play(runAnim.name);
		isZombieRun = false;
		
		// The raycast and the damage happen only while the attack clip plays, which is during the
		// first phase of the cycle.
		if(model.animation.IsPlaying(attackAnim.name))
		{
		Vector3 dist=player.position-transform.position;
		RaycastHit hit;
		// The ray starts 3 units above the pivot and points at the player's position relative to
		// the pivot.
		if (Physics.Raycast (transform.position + new Vector3(0,3,0), dist, out hit))
         {
			Vector3 tDist = hit.point-transform.position;
         	Vector3 direction = Vector3.Reflect(tDist, hit.normal);

         	Debug.DrawLine(transform.position, hit.point, Color.red);
         	Debug.DrawRay(hit.point, direction, Color.green);
			if(hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
			{
				// 0.8 health a second is removed while the ray reaches the player.
				PlayerProperties.playerHealth -= 0.8f * Time.deltaTime;
				// Spark keeps re-invoking itself, so only one chain is started.
				if(!IsInvoking("Spark"))
					Invoke("Spark",0.5f);
				
				if(!isZombieHit)
				{
					isZombieHit = true;
					Invoke("ZombieHitPlayer",0.7f);
				}
				// Firing waits until Time.time reaches stopFiringUntil.
				if(!(Time.time < stopFiringUntil))
					Invoke("BulletFire", 0);
				
				damageGO.SetActive(true);
			}
			else
			{
				damageGO.SetActive(false);
			}
			
         } 
		}
}
	
	/// <summary>
	/// Sends the next Attack call back to the start of the attack phase.
	/// </summary>
	public virtual void Recount()
	{
		RandomTime=0;
	}
	
	/// <summary>
	/// The integer overload returns 1 to 49. A value of 1 or 2 stays in the attack phase, 3 goes to
	/// FromStanding, 4 or 5 to laying, 6 to FromLaying, and 7 or more resets to 0 on the next
	/// Attack call.
	/// </summary>
	public virtual void AttackAnimation1() {
		RandomTime = Random.Range(1,50);
	}
	
	public virtual void layAnimation1() {
		RandomTime = Random.Range(1,50);
	}
	
	
	
	/// <summary>
	/// Picks one of two attack sounds with equal odds and plays it only while the attack clip is
	/// playing. Clearing isZombieHit lets Attack schedule the next sound.
	/// </summary>
	public virtual void ZombieHitPlayer()
	{
		int num=Random.Range(0,2);
		if(num == 0 && model.animation.IsPlaying(attackAnim.name))
			this.audio.PlayOneShot(zombieAttack1,2);
		else if(model.animation.IsPlaying(attackAnim.name))
				this.audio.PlayOneShot(zombieAttack2,2);
		isZombieHit = false;
	}
	
	public virtual void ZombieRun()
	{
	}
	
	public virtual void PlayerHit()
	{
		this.audio.PlayOneShot(playerHit1,2);
	}
	
	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture=false;
		
	}
	
	
	/// <summary>
	/// Spawns the flame at flamePos and schedules itself again in 25 s. Attack's IsInvoking check
	/// keeps this to a single chain.
	/// </summary>
	public virtual void Spark ()
	{
		
		
		GameObject objBullet = (GameObject) Instantiate(flame, flamePos.transform.position,flamePos.transform.rotation) ;
						
		Destroy(objBullet,0.00000007f);
		
		Invoke("Spark",25);
	}
	
	
	/// <summary>
	/// Plays the clip from a temporary object whose AudioSource has a minimum distance of 20, then
	/// destroys that object after the clip's length. It also plays the clip once on this object's
	/// own source.
	/// </summary>
	public virtual AudioSource PlayAudioClip ( AudioClip clip,  Vector3 position,  float volume)
	{
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
			source.clip = clip;
		source.volume = volume;
		source.minDistance=20;
		source.Play();
		
		this.audio.PlayOneShot(clip,2);
		Destroy(go, clip.length);
		
		return source;
	}
	
	/// <summary>
	/// With a fireRate of 0.5 this fires at most two shots a second. The local velocity (-4, 0,
	/// 110) is turned into world space by this transform, and each bullet is destroyed after 2.5 s.
	/// </summary>
	public virtual void  BulletFire()
    {
 		if(Time.time > nextFire)
		{
			isMachineFire = true;
			Transform clone = Instantiate(this.bullet, bulletPosition.position, bulletPosition.rotation)as Transform;
			clone.rigidbody.velocity = transform.TransformDirection(new Vector3(-4,0,bulletSpeed+100));
			Physics.IgnoreCollision (clone.collider, collider);
			Destroy(clone.gameObject,2.5f);
			
			nextFire = Time.time + fireRate;
			countBullets++;
			
			// The count goes past 14 on the 15th shot, which resets it and starts the pause.
			if(countBullets > 14)
			{
				countBullets = 0;
				stopFiringUntil = 3 + (int)Time.time;
				isMachineFire = false;
			}				 
        }
    }
}
