using UnityEngine;

/// <summary>
/// Patrols patrolPoints in order and waits a random time at each. While waiting it turns to the
/// player, fires and drains PlayerProperties.playerHealth whenever a ray reaches the player.
/// </summary>
[System.Serializable]
public class StaticEnemyAI : MonoBehaviour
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
	
	private float playerPosY;
	public  float playerPosYy;
	public  Transform bullet;
	public  Transform bulletPosition;
	public  AudioClip enemyAudio;
    private float nextFire;
    private float fireRate = 0.2f;
    private float bulletSpeed=10.0f;
    private int stopFiringUntil;
	public	int countBullets;
	private bool isMachineFire=false;
	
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
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	
	public Transform flamePos;
	
    private float tempspeed;
   	public float localSpeed = 5.0f;
	public float attackDist = 5;
	private float time;
	private float alpha;
	
	
	
	public bool ispBlood = false;
	private bool isZombieHit=false;
	private bool isZombieRun=false;
	
	[System.NonSerialized]
	public static int enemyActivationDistance = 1;
	[System.NonSerialized]
	public static bool isZombieHitPlayer=false;
	public bool isDrawBloodTexture=false;
	public Texture bloodTexture;
	
	public GameObject flame;
	
	
	public int bulletCount1;
	
	public PlayerProperties PlayerPropertiesVar;
	public float RandomTime;
	[System.NonSerialized]
	public static bool bloodTexture1=false;
	public bool FireSound;
	
	//----------------------------
	// PATROL VARIABLES
	//----------------------------
	public Transform[]		patrolPoints;			// Reference to a list of patrol points in the Editor
	public float 			patrolWalkSpeed = 2f;	// How fast the enemy will walk through patrol points
	
	public AnimationClip[]	patrolWalkAnimationList;// List of animations that will play while in 'walk' state
	public AnimationClip[]	patrolIdleAnimationList;// List of animations that will play while in 'idle' state
	
    public float 			delayAtPatrolPointMin = 2f;	// Minimum delay hanging around at a patrol point
    public float 			delayAtPatrolPointMax = 5f;	// Maximum delay hanging around at a patrol point
	
	private PatrolBehaviorState patrolBehaviorState;	// Internal finite-state machine for enemy behavior
	private int patrolPointIndex;						// The index of which patrol point to go to next in the patrol path
	private float timeToWaitBeforeNextMove;				// How long to sit at the patrol point for
	
	//----------------------------
	// Sound effects variables
	//----------------------------
	public AudioClip breathSound;
	public AudioClip walkingSound;
	
	/// <summary>
	/// patrolWalkAnimationList must not be empty. Random.Range with int arguments excludes the
	/// upper bound, so the index stays within 0..Length-1.
	/// </summary>
	public virtual void PlayRandomWalkAnimation()
	{
		// Play a random animation from our list:
		this.animation.CrossFade( patrolWalkAnimationList[Random.Range(0,patrolWalkAnimationList.GetLength(0))].name, 0.2f, PlayMode.StopAll);
	}
	
	public virtual void PlayRandomIdleAnimation()
	{
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		// Starts heading to the first patrol point. The wait timer starts negative, so no wait is
		// pending.
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1;
		
		PlayRandomWalkAnimation();
		
		this.gameObject.rigidbody.useGravity = true;
		
		// Needs a scene object named "Player". GameObject.Find returns null without one, and
		// reading .transform then throws.
		player = GameObject.Find("Player").transform;
	}
	
	public virtual Vector3 GetCurrentDestination()
	{
		// patrolPoints must not be empty. ChooseNextDestination keeps the index in range.
		return patrolPoints[patrolPointIndex].position;
	}
	
	public virtual void ChooseNextDestination()
	{
		// Choose the next patrol point:
		patrolPointIndex++;
		// Wraps so the patrol loops. With 3 points the order is 0, 1, 2, 0, 1, …
		if(patrolPointIndex >= patrolPoints.GetLength(0))
		patrolPointIndex = 0;
		
		// PlayerPrefs is global, so every instance writes the same "fire" key. It is 0 when
		// leaving a point and 1 on arrival.
		PlayerPrefs.SetInt("fire",0);
	}
	
	public virtual void UpdateMovingToNextPatrolPoint()
	{
		// Move towards the patrol spot:
		Vector3 targetDestination = GetCurrentDestination ();
		// The enemy faces the destination each frame, so the local-space Translate below walks
		// straight at it.
		transform.forward = targetDestination - transform.position;
		
		transform.Translate (Vector3.forward * patrolWalkSpeed * Time.deltaTime);
		
		// Check if we've reached the patrol destination yet:
		if ( (GetCurrentDestination() - transform.position).magnitude < 0.5f && !model.animation.IsPlaying ("MG_Die_on_back")
			&& !model.animation.IsPlaying ("Daying_on_back") && !model.animation.IsPlaying ("Daying_on_belt"))
		{
			// Arrived to a patrol point:
			
			// Wait around for a bit first:
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin,delayAtPatrolPointMax);
			
			// FreezeAll holds the body still during the wait. Leaving the wait restores
			// FreezeRotation so it can move again without tipping over.
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			// Switch states:
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
			PlayerPrefs.SetInt("fire",1);
			damageGO.SetActive(false);
		}
	}
	
	public virtual void UpdateWaitingForNextMove()
	{
		// Update our timers first:
		timeToWaitBeforeNextMove -= Time.deltaTime;
		// If we've had enough of waiting, find a new spot to walk to:
			
		  
		
			
		
		if ( timeToWaitBeforeNextMove < 0 && !model.animation.IsPlaying ("MG_Die_on_back")
			&& !model.animation.IsPlaying ("Daying_on_back") && !model.animation.IsPlaying ("Daying_on_belt"))
		{
			// Choose another destination to walk to:
			ChooseNextDestination();
			
			// Switch states:
			
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
			this.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			// Pick a random walk animation from our list:
			PlayRandomWalkAnimation();
			damageGO.SetActive(false);
		}
	
			
	}
	
	public virtual void Update()
    {
		if(PlayButton2.sound)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
		
		if(ButtonPressed.PaussedPress)
		{
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
		}
		if(PlayerPrefs.GetInt("MisiionFailed") == 1 || PlayerPrefs.GetInt("MisiionCompleted") == 1)
		{
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			model.animation.Stop();
			damageGO.SetActive(false);
		}
		
        // Patrol logic runs only when not paused, with no mission result set and no death clip
        // playing.
        if ( patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint && ButtonPressed.PaussedPress != true && PlayerPrefs.GetInt("MisiionFailed") == 0 && PlayerPrefs.GetInt("MisiionCompleted") == 0 
			&& !model.animation.IsPlaying ("MG_Die_on_back")
			&& !model.animation.IsPlaying ("Daying_on_back") && !model.animation.IsPlaying ("Daying_on_belt"))
		{
            UpdateMovingToNextPatrolPoint();
			FireSound = false;
			
			// A random walk clip is picked only when none of them is playing.
			if(!System.Array.Exists(patrolWalkAnimationList, clip => model.animation.IsPlaying(clip.name)))
				model.animation.Play (patrolWalkAnimationList[Random.Range(0,patrolWalkAnimationList.GetLength(0))].name);
		}
		else
		if ( patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove && ButtonPressed.PaussedPress != true && PlayerPrefs.GetInt("MisiionFailed") == 0 && PlayerPrefs.GetInt("MisiionCompleted") == 0
				&& !model.animation.IsPlaying ("MG_Die_on_back")
				&& !model.animation.IsPlaying ("Daying_on_back") && !model.animation.IsPlaying ("Daying_on_belt"))
		{
			UpdateWaitingForNextMove();	
			FireSound = true;
		
			
			model.animation.Play (attackAnim.name);
			
			// Slerp with deltaTime*9 turns the model part of the way toward the player each frame
			// rather than snapping.
			model.rotation = Quaternion.Slerp(model.rotation,
						Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
						
			// Level 1 keeps the model level. Level 2 tilts it -10 degrees about X.
			if(Application.loadedLevel == 1)
				model.eulerAngles = new Vector3(0,model.eulerAngles.y,0.0f);
			else if(Application.loadedLevel == 2)
				model.eulerAngles = new Vector3(-10,model.eulerAngles.y,0.0f);
				
			Vector3 dist=player.position-transform.position;
			RaycastHit hit;
			// The ray starts 3 units above the pivot and aims 2 units below the player offset.
			// Only the first collider hit counts.
			if (Physics.Raycast (transform.position + new Vector3(0,3,0), dist-new Vector3(0,2,0), out hit))
         	{
				Vector3 tDist = hit.point-transform.position;
         		Vector3 direction = Vector3.Reflect(tDist, hit.normal);
	
         		Debug.DrawLine(transform.position, hit.point, Color.red);
         		Debug.DrawRay(hit.point, direction, Color.green);
				
				// BulletFire reads playerPosY for the vertical bullet speed on level 1.
				playerPosY = dist.y;
				// Fires unless the reload clip plays or the burst cooldown set in BulletFire has
				// not passed.
				if(!model.animation.IsPlaying("Reload_squat") && !(Time.time <= stopFiringUntil))
					Invoke ("BulletFire", 0);
				if(hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
					{
							if(PlayerPrefs.GetInt("MisiionFailed") == 0)
							{
								// Health drops while the ray hits the player: 0.5 a second on
								// level 1, 0.8 on level 2.
								if(Application.loadedLevel == 1)
									PlayerProperties.playerHealth -= 0.5f * Time.deltaTime;
								if(Application.loadedLevel == 2)
									PlayerProperties.playerHealth -= 0.8f * Time.deltaTime;
								// isZombieHit allows only one pending ZombieHitPlayer at a time.
								// The flag is cleared when it runs.
								if(!isZombieHit)
								{
									isZombieHit = true;
									Invoke("ZombieHitPlayer",1);
								}
							}
							else
							{
								damageGO.SetActive(false);
							}
					}
			}
		}
    }
	
	
	/// <summary>
	/// After a hit, plays one of two attack clips at volume scale 2, but only while FireSound marks
	/// the waiting state.
	/// </summary>
	public virtual void ZombieHitPlayer()
	{
		// The int Random.Range returns 0 or 1, giving an even choice between the two clips.
		int num=Random.Range(0,2);
		if(num == 0 && FireSound)
			this.audio.PlayOneShot(zombieAttack1,2);
		else
		{
			if(FireSound)
				this.audio.PlayOneShot(zombieAttack2,2);
		}
		isZombieHit = false;
	}
	
	/// <summary>
	/// nextFire limits shots to one per fireRate (0.2 s). Each bullet ignores this enemy's collider
	/// and is destroyed after 2 s.
	/// </summary>
	public virtual void BulletFire ()
    {
 		
		if(Time.time > nextFire )
		 {
			isMachineFire = true;
			Transform clone1 = Instantiate(this.bullet, bulletPosition.position, bulletPosition.rotation)as Transform;
			if(Application.loadedLevel == 1)
				clone1.rigidbody.velocity = transform.TransformDirection(new Vector3(-4,playerPosY-4,bulletSpeed+100));
			else if(Application.loadedLevel == 2)
				clone1.rigidbody.velocity = transform.TransformDirection(new Vector3(-0.9f,playerPosYy,bulletSpeed+100));
	
			Physics.IgnoreCollision (clone1.collider, collider);
			Destroy(clone1.gameObject,2);
			
			nextFire = Time.time + fireRate;
			countBullets++;
			
			// The 15th bullet ends a burst. With Time.time 12.7 the cooldown end is 12 + 3 = 15, a
			// 2.3 s pause.
			if(countBullets > 14)
			{
				countBullets = 0;
				stopFiringUntil = 3 + (int)Time.time;
				isMachineFire = false;
			}				 
        }
 
    }
}
