/*
 * Drives a stationary gunner that fires on the player once within 30 units. Each frame, Update
 * measures the distance, runs checkhit, then schedules Attack while in range. checkhit also calls
 * Attack whenever the camera's centre ray lands on any of five enemy tags. Attack turns the model
 * toward the player and, if its own ray reaches the player or camera, starts BulletFire, queues a
 * Spark flash, lowers the shared static PlayerProperties.playerHealth and raises the full-screen
 * blood overlay that OnGUI draws. BulletFire paces shots with nextFire and, after a burst, sets
 * stopMiniTankFireing, which Attack reads to pause aiming.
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
	public GameObject damageGO;
	public GameObject prefebRLParticalenemy;
	public GameObject rlRocketenemy;
	GameObject prefebRL;
	public Transform bullet;
	public Transform bulletPosition;
	public AudioClip enemyAudio; 
	/// <summary>
	/// Earliest Time.time for the next shot; with fireRate at 0.2, BulletFire fires at most five
	/// bullets a second.
	/// </summary>
	float nextFire;
	float fireRate= 0.2f;
	float bulletSpeed = 5;
	/// <summary>
	/// Whole-second Time.time before which Attack keeps its ray direction at zero; BulletFire sets
	/// it after a burst.
	/// </summary>
	int stopMiniTankFireing;
	int countBullets;
	bool isMachineFire;
		
	//Audios...
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public AudioClip enemyDie1;
	public AudioClip enemyDie2;
	
	//Target....
	public Transform player;
	public Transform model;			
	Transform _me;


	//checking distance...
	public Transform enemyForDist;
	public Transform playerForDist;
	public Transform checkHitByEnemy;
	public Transform flamePos;

	//Move spped....
	float tempspeed;
	public float localSpeed=5;
	public float attackDist=5;
	float time;
	float alpha;
	bool isZombieHit;
	bool isZombieRun;
	public static bool isZombieHitPlayer;
	public bool isDrawBloodTexture;
	/// <summary>
	/// Starts true and is only ever set false, in Update's death check.
	/// </summary>
	bool ismoving=true;
	public Texture bloodTexture;
	
	public int enemyActivationDistance = 40;
	public GameObject flame;
	public PlayerProperties PlayerPropertiesVar;
	/// <summary>
	/// Player distance truncated to whole units and refreshed at the start of each Update; Attack's
	/// range check reads this value.
	/// </summary>
	public int Distanc;
	
	void Start () 
	{
		// Gravity stays off until the player first comes within range; Update then turns it on and
		// never turns it back off.
		this.gameObject.GetComponent<Rigidbody>().useGravity=false;		
		player=GameObject.Find("Player").transform;
		tempspeed=localSpeed;
	}
	void Update () 
	{
		Distanc=(int)Vector3.Distance(player.position,transform.position);
	
		// Runs before the range test, so it still runs while gameGUI.stopescene is set; its
		// CancelInvoke comes before the Invoke below, which it does not cancel.
		checkhit();
		if(!gameGUI.stopescene)
		{	
			if(Distanc<30)
			{
                Invoke("Attack",0);
                this.gameObject.GetComponent<Rigidbody>().useGravity=true;
			}
			else
            {
                // Leaving range drops pending Attack and Spark calls, which ends the 25-second
                // Spark loops.
                CancelInvoke("Attack");
                CancelInvoke("Spark");
            }
        }
        // Once either death clip plays, the body is frozen in place, the overlay is cleared and
        // the flash loop stops; Attack and BulletFire check ismoving.
        if((model.GetComponent<Animation>().IsPlaying(dyingonBackAnim.name))|| (model.GetComponent<Animation>().IsPlaying(dyingOnBeltAnim.name)))
		{
			GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePositionX|RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezePositionY;
			isDrawBloodTexture=false;
			ismoving=false;
			CancelInvoke("Spark");			
		}	
	}
	
	
	public void checkhit()
    {
        
        // Ray through the centre of the main camera's view.
        Ray ray=Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
        RaycastHit hit= new RaycastHit();
        if(Physics.Raycast(ray,out hit))
        {
         	string hitTag=hit.collider.tag;

            // The hit object need not be this enemy: a collider with any of these five tags makes
            // this instance call its own Attack, which still applies its own range check.
            if(hitTag=="StaticEnemyRifle")
            {
                Attack();
            }
            else if(hitTag=="StaticEnemyGun")
            {
                Attack();
            }
            else if(hitTag=="PatrolEnemy")
            {
                Attack();
            }
            else if(hitTag=="SniperLyingEnemy")
            {
                Attack();
            }
            else if(hitTag=="SniperEnemy")
            {
                Attack();
            }
			else
			{
                // Any other tag drops a pending Attack and resets the pose and overlay; when the
                // ray hits nothing, nothing here changes.
                CancelInvoke("Attack");
				model.GetComponent<Animation>().Play(pointingGunAnim.name);
				isDrawBloodTexture=false;
			}
			
        }   
    }
	public void OnGUI()
	{
		if(isDrawBloodTexture)
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bloodTexture);
	}
	
	
	public void Attack()
	{
		// A dead gunner does not attack, nor one out of range or while the scene is stopped.
		if(!ismoving || Distanc>=30 || gameGUI.stopescene)
			return;
		print("attack");
		// Turns a fraction of the way on each call, scaled by deltaTime*9, then keeps only the yaw
		// so the model stays upright.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position),Time.deltaTime * 9);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		Vector3 to = Vector3.zero;
		// During the pause that BulletFire sets after a burst, to stays Vector3.zero instead of
		// pointing at the player.
		if(Time.time>stopMiniTankFireing)
		{
			to= player.position-transform.position;
		}
		RaycastHit hit=new RaycastHit();
		// The ray starts 0.16 above the pivot; only a Player or MainCamera hit counts as line of
		// sight.
		if(Physics.Raycast(transform.position+new Vector3(0,0.16f,0),to,out hit))
		{
			if(hit.collider.tag=="Player" || hit.collider.tag=="MainCamera")
			{
				print("there is some thing front "+hit.collider.tag);
				// Each line-of-sight call queues one BulletFire and one more Spark; BulletFire's
				// nextFire check limits how many of these actually shoot.
				Invoke("BulletFire",0);
				Invoke("Spark",0.5f);
				model.GetComponent<Animation>().Play(fireSittingAnim.name);
				isZombieRun=false;
				Vector3 inDirection = hit.point - transform.position;
				Vector3 reflectionDirection =Vector3.Reflect(inDirection,hit.normal);  
				Debug.DrawLine(transform.position,hit.point,Color.red);
				Debug.DrawRay(hit.point,reflectionDirection,Color.green);
				
                // Damage is per call, not per second: each call that reaches here subtracts 0.8,
                // so the loss rate follows how often Attack runs.
                PlayerProperties.playerHealth-=0.8f;
				isDrawBloodTexture=true;
				
			}
			else
			{
				isDrawBloodTexture=false;
				model.GetComponent<Animation>().Play(pointingGunAnim.name);
				
			}
		}
	}
	
	public void PlayerHit()
	{
		GetComponent<AudioSource>().PlayOneShot(playerHit1,2f);
	}

public void ForDrawingBloodTexture()
{
	isDrawBloodTexture=false;
}
	
	public void Spark()
	{
		// The flash spawns at flamePos and is destroyed after a tiny delay, so it shows for about
		// a frame. It then re-queues itself every 25 seconds, and every Attack with line of sight
		// starts another such loop.
		GameObject spark=(GameObject)Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation);
		Destroy(spark,0.000007f);
		Invoke("Spark",25);
	}
	
	
	
	public AudioSource PlayAudioClip(AudioClip clip, Vector3 position,float volume)
	{
    	// Plays the clip twice: once from a temporary positional source at position with
    	// minDistance 20, and once as a one-shot on this object's own AudioSource at volume scale
    	// 2.
    	GameObject go = new GameObject("One shot audio");    // create the temp object
    	go.transform.position = position;                    // set its position
   		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource)); // add an audio source
    	source.clip = clip;                                    // define the clip
    
    	source.volume = volume;                                    
    	source.minDistance = 20 ;                                    
    	source.Play();                                        // start the sound
		GetComponent<AudioSource>().PlayOneShot(clip,2f);

    	// The returned source belongs to go, so it is also destroyed after clip.length seconds.
    	Destroy(go,clip.length);                            // destroy object after clip duration
    	return source;                                        // return the AudioSource incase extra settings is necessary
	}
	
	
	
	
	public void BulletFire()
	{
	
		if(ismoving)
		{
			if(Time.time > nextFire )
			{
		     	Invoke("PlayerHit",0);
				isMachineFire=true;
				// Aims 1.2 units below the player's position; the rotation is taken from this
				// object's position, not from bulletPosition where the bullet spawns.
				Vector3 v=(player.transform.position+Vector3.up*-1.2f);
	
				Quaternion q = Quaternion.LookRotation (v - transform.position);
				
				Transform instantiatedBullet = Instantiate(this.bullet, bulletPosition.position, q) as Transform;
		     	// Keeps the bullet from colliding with the shooter; the bullet then lives for 2.5
		     	// seconds.
		     	Physics.IgnoreCollision(instantiatedBullet.GetComponent<Collider>(), GetComponent<Collider>());
				Destroy(instantiatedBullet.gameObject, 2.5f);
				
		     	nextFire=Time.time+fireRate;
	
		     	countBullets+=1;
	
		     	// A burst is 15 shots. On the 15th, the count resets and stopMiniTankFireing
		     	// becomes 3 + Time.time truncated: for example, 12.7 gives 15, a 2.3-second pause.
		     	if(countBullets>14)
		     	{
		     		countBullets=0;
		     		stopMiniTankFireing=(int)(3 + Time.time);
		     		isMachineFire=false;
		     	}
			}
		}
     }
}
