/*
 * Drives a tank that turns toward the player, fires bullet bursts and damages the player while the
 * player is within 50 units and the tank has not been blasted. Update measures the distance each
 * frame and schedules Attack. Attack starts BulletFire and a Spark flash without needing line of
 * sight, then casts its own ray; on a player or camera hit, it lowers the shared
 * PlayerProperties.playerHealth and raises the blood overlay that OnGUI draws. A collision with a
 * rocket-tagged collider sets ISblast and the Animator's Destroy flag, after which Attack,
 * BulletFire, Spark and the overlay all stop.
 */
using UnityEngine;

[System.Serializable]
public class TankEnemies : MonoBehaviour 
{
	private Animator animator;
	/// <summary>
	/// Set only by a rocket collision and never cleared, so the tank's attack stops permanently.
	/// </summary>
	public bool ISblast =false;
	public GameObject damageGO;
	public GameObject prefebRLParticalenemy;
	public GameObject rlRocketenemy;
	GameObject prefebRL;
	public Transform bullet;
	public Transform bulletPosition;
	public AudioClip enemyAudio;
	float nextFire;
	float fireRate= 0.2f;
	float bulletSpeed = 5;
	/// <summary>
	/// Whole-second Time.time until which Attack skips BulletFire after a 15-shot burst.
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
	bool ismoving=true;
	public Texture bloodTexture;
	
	public int enemyActivationDistance = 40;
	public GameObject flame;
	public PlayerProperties PlayerPropertiesVar;
	public int Distanc;
	
	void Start () 
	{
		this.gameObject.GetComponent<Rigidbody>().useGravity=false;		

		// Taken from the children; OnCollisionEnter drives its Destroy parameter.
		animator = (Animator)this.gameObject.GetComponentInChildren(typeof(Animator));

		player=GameObject.Find("Player").transform;
		tempspeed=localSpeed;
	}
	void Update () 
	{
		Distanc=(int)Vector3.Distance(player.position,transform.position);
	
		if(!gameGUI.stopescene)
		{
			// In range, Attack is scheduled every frame. Out of range, pending attacks and sparks
			// are dropped and the overlay is cleared; besides ForDrawingBloodTexture, this is the
			// only place that clears it.
			if(Distanc<50)
			{
				Invoke("Attack",0);
				this.gameObject.GetComponent<Rigidbody>().useGravity=true;
			}
			else
			{
				CancelInvoke("Attack");
				CancelInvoke("Spark");
				isDrawBloodTexture=false;
			}
        }
	}
	public void OnGUI()
	{
		if(!ISblast)		
		{
			if(isDrawBloodTexture)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bloodTexture);
		}
	}
	
	
	public void Attack()
	{
		if(!ISblast)
		{
			this.gameObject.GetComponent<Rigidbody>().useGravity=true;			
			// Aims from the tank's pivot, turning by deltaTime*3 per call and keeping only the
			// yaw.
			model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - transform.position),Time.deltaTime*3);
			model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			
			// BulletFire and Spark are queued before any line-of-sight test, so the tank shoots
			// even when the player is hidden; only the damage below needs the ray to reach the
			// player.
			if(Time.time>stopMiniTankFireing)
			{
				Invoke("BulletFire",0);
			}
			// Each Attack queues another Spark, and each Spark re-queues itself every 25 seconds,
			// so these loops add up until CancelInvoke.
			Invoke("Spark",0.5f);

			isZombieRun=false;
			
			Vector3 to;

			to=player.position-transform.position;
			RaycastHit hit=new RaycastHit();
			if(Physics.Raycast(transform.position+new Vector3(0,0.5f,0),to,out hit))
			{
				Vector3 inDirection = hit.point - transform.position;
				Vector3 reflectionDirection =Vector3.Reflect(inDirection,hit.normal);  
				Debug.DrawLine(transform.position,hit.point,Color.red);
				Debug.DrawRay(hit.point,reflectionDirection,Color.green);
				
				// Damage is 2 per call rather than per second; when the ray hits something else,
				// the overlay is left as it was.
				if(hit.collider.tag=="Player" || hit.collider.tag=="MainCamera")
				{
	                PlayerProperties.playerHealth-=2f;
					isDrawBloodTexture=true;
				}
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
		if(!ISblast)
		{
			// The flash lives for about a frame; once ISblast is set, the loop is not re-queued.
			GameObject spark=(GameObject)Instantiate(flame,flamePos.transform.position,flamePos.transform.rotation);
			Destroy(spark,0.000007f);
			Invoke("Spark",25);
		}
	}
	
	
	
	public AudioSource PlayAudioClip(AudioClip clip, Vector3 position,float volume)
	{
    	// Temporary positional copy of the clip, which also plays as a one-shot on this object's
    	// AudioSource; the returned source is destroyed along with go.
    	GameObject go = new GameObject("One shot audio");    // create the temp object
    	go.transform.position = position;                    // set its position
   		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource)); // add an audio source
    	source.clip = clip;                                    // define the clip
    
    	source.volume = volume;                                    
    	source.minDistance = 20 ;                                    
    	source.Play();                                        // start the sound
		GetComponent<AudioSource>().PlayOneShot(clip,2f);

    	Destroy(go,clip.length);                            // destroy object after clip duration
    	return source;                                        // return the AudioSource incase extra settings is necessary
	}
	void OnCollisionEnter(Collision collision)
	{
		
		foreach (ContactPoint contact in collision.contacts)
		{
			// One rocket contact is enough; setting the flag again on further contacts changes
			// nothing.
			if(contact.otherCollider.tag.Equals("rocket"))
			{
				animator.SetBool("Destroy",true);
				ISblast = true;
			}
		}
	}
	
	public void BulletFire()
	{
		if(!ISblast)
		{
			if(Time.time > nextFire )
			{
		     	Invoke("PlayerHit",0);
				isMachineFire=true;
				
				// The rotation points from the tank's pivot to the player's position, even though
				// the bullet spawns at bulletPosition.
				Quaternion q = Quaternion.LookRotation (player.transform.position - transform.position);
				Transform instantiatedBullet = Instantiate(this.bullet, bulletPosition.position, q) as Transform;
		     	 	
				// Velocity is set along the aim rotation q (sideways -4, forward 155).
				instantiatedBullet.GetComponent<Rigidbody>().velocity = instantiatedBullet.TransformDirection (new Vector3 (-4, 0, bulletSpeed+150));
				
		     	Physics.IgnoreCollision(instantiatedBullet.GetComponent<Collider>(), GetComponent<Collider>());
				Destroy(instantiatedBullet.gameObject, 2.5f);
				
		     	nextFire=Time.time+fireRate;
	
		     	countBullets+=1;
	
		     	// Bursts are 15 shots at up to five a second. The pause then ends at 3 + Time.time
		     	// truncated: for example, 20.4 gives 23.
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
