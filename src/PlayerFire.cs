/*
 * Runs the player's shooting on a touch screen. Each frame OnGUI draws the crosshair and, through
 * DrawGamePlayGUI, tests every touch against the fire rect. It then gates the shot by weapon,
 * rounds left, reload time or playing animation before calling CameraJerk. CameraJerk plays the
 * weapon's animation and sound, spends a round and calls checkHit. checkHit raycasts from the
 * screen centre and picks an impact effect, enemy hit or rocket damage by the collider's tag,
 * leaving the result in the shared hit field for HitSniperEnemy and BuildingFire. SelWeapon (1
 * pistol, 2 gun, 3 launcher) is the state every one of these methods branches on.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public partial class PlayerFire : MonoBehaviour
{
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood ;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame;
	private GameObject prefebRL;
	public GameObject prefabExplosion;
	public GameObject JoystickBG, JoystickGameObj, touchPad;

	public GameObject	metalEffect;
	public GameObject concreteEffect;
	public GameObject woodEffect;
	public GameObject dirtEffect;
	public GameObject bloodEffect;
	public GameObject prefabBuildingFire, prefabBuildingSmoke;
	public GameObject wall1Effect;
	public GameObject tankeffect;
	public GameObject rocket;
	
private Vector2    touchDeltaPosition;
	public object y;
	public object x;

	public float speed = 0.8f;
	public int enemyPower = 2;
	/// <summary>
	/// Machine gun rounds left in the clip. A shot is taken only while this is above 0, and
	/// ReloadWeapon sets it back to 30.
	/// </summary>
	public int playerGunBurst = 30;
	/// <summary>
	/// Pistol rounds left. It is spent one per shot and refilled to 8 by ReloadWeapon.
	/// </summary>
	public int DplayerGunBurst = 8;
	/// <summary>
	/// Launcher rockets left. It starts at 3, but ReloadWeapon sets it to 1.
	/// </summary>
	public int rlGunBurst = 3;
	/// <summary>
	/// Whole second after which the gun may fire again. ReloadWeapon sets it to the truncated
	/// Time.time plus 4, and changeWeapon also checks it before showing the pistol or gun.
	/// </summary>
	public int timeReload ;
	public int DtimeReload ;
	/// <summary>
	/// Launcher cooldown in whole seconds; each accepted launcher tap pushes it to the truncated
	/// time plus 1.
	/// </summary>
	public int DFireTime;
	/// <summary>
	/// This class only reads it, as a gate: the gun fires while it is at least 0 and reloads while
	/// it is above 0.
	/// </summary>
	public int countReload = 90;		
	/// <summary>
	/// Read by the launcher gate. While it is 0 or below, a launcher tap only moves DFireTime
	/// forward and never reaches CameraJerk.
	/// </summary>
	public int counterRL;
	/// <summary>
	/// Filled by checkHit and read afterwards by HitSniperEnemy and BuildingFire, so those two are
	/// only meaningful right after a raycast hit.
	/// </summary>
	public RaycastHit hit;
	[System.NonSerialized]
	public static bool isSnipper = false;
	public bool isRL = false;
	public bool isReloadSec = false;
	public bool isReloadDef = false;
	public bool isReloadRL = false;
	[System.NonSerialized]
	public static bool isRocketFire; 
	public bool istexFire = true;
	
	public Texture snipper;
	[System.NonSerialized]
	public static float rotationSpeed = 130.0f; 
	public GUIText uiText;
	
	[System.NonSerialized]
	public static bool crosshire = true; 
	
	public PlayerProperties SPlayerProperties;
	
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip TTFireSound;
	public AudioClip RLFireSound;

	public AudioClip woodSound;
	public AudioClip metalSound;
	public AudioClip concreteSound;

	public AudioClip enemyDie1;
	public AudioClip enemyDie2 ;
	public AudioClip buttonClick;

	public AudioClip birdsAudio;
	public AudioClip crowAudio;
	public AudioClip windCrossing;
	public AudioClip explosionSound;
	public AudioClip playerBreathe;

	public AnimationClip aniFire;
	public AnimationClip aniReload;
	public AnimationClip aniGetHit;
	 public AnimationClip hit1;
	 public AnimationClip hit2;

	/// <summary>
	/// Read once in Awake, as the screen may not be read while the component is constructed; the
	/// rects built from these do not follow later resolution or orientation changes.
	/// </summary>
	float SW;
	float SH;
	public GUISkin guiSkin;
	private Texture texPause;
	private Texture texFire;
	private Texture texSnipper;
	private Texture texRL;
	private Texture texDifGun;
	private Texture targetPointer;
	private Texture texDReload;
	private Texture clockBG;
	private Texture clockFG;
	private Texture texResume;
	private Texture texRestart;
	private Texture texMenu;
	private Texture texBG;
	private Texture checkpointClear;
	private Texture texZombie;
	private Texture texSecGun;
	private Texture pause;
	
	public GameObject cameraPos;
	public Vector3 cameraVec;
	/// <summary>
	/// Weapon ids compared against SelWeapon; the cycle in DrawGamePlayGUI relies on them being 1,
	/// 2 and 3.
	/// </summary>
	public int WEAPON_TT=1;
	public int WEAPON_GUN=2;
	public int WEAPON_RL=3;
	public int SelWeapon = 2;//1:TT, 2:Gun, 3:RL

	private Rect rectFire;
	
	public CharacterController character;
	
	public FirstPersonControl fpcScript;
	public RadarSystem radarScript;

	public bool isPlayBirdsAudio=false;
	public bool isPlayCrowAudio=false;
	public bool isPlayWindCrossingAudio=false;
	
	public bool  isbreathe ;
	public MouseLook ismounslock;

	public virtual void Awake()
	{
		SW= Screen.width;
		SH= Screen.height;
		// LoadAd runs only when no interstitial is already loaded, so an ad already fetched is
		// kept.
		MoodyGoogleAdmobScript.bannerView.Hide();
			if(!MoodyGoogleAdmobScript.interstitialGP.IsLoaded())
		MoodyGoogleAdmobScript.interstitialGP.LoadAd (new GoogleMobileAds.Api.AdRequest.Builder ().Build ());
	}
	public virtual void Start()
	{		
	// Volume is forced to 0 when sound is off and is not set back anywhere in this class.
	if(!live_manue.IsSound)
		AudioListener.volume=0;
		// Each callback re-invokes itself, so after these first delays of 1, 20 and 9 seconds the
		// flags are set again every 15, 20 and 9 seconds.
		Invoke("ForBirdsAudio",1);
		Invoke("ForCrowAudio",20);
		Invoke("ForWindCrossingAudio",9);

		// The gun is the default, but loadPlayerProperties, called next, may switch it to the
		// pistol from the saved choice.
		SelWeapon = WEAPON_GUN;
		// Touch positions have their origin at the bottom left, while GUI rects start at the top
		// left. Lifting this rect SH*0.1 from the bottom puts it over the fire button that is
		// drawn at SH*0.7 from the top. At 1920x1080 the rect is x 1664, y 108 and about 233 px
		// square.
		rectFire = new Rect(SW - SH*0.237f, SH - SH*0.9f, SH*0.216f, SH*0.216f);
	
		SPlayerProperties.loadPlayerProperties();
		loadResources();
	

	
		// Style 2 set here is overwritten by OnGUI on every call with Screen.width/40.
		guiSkin.customStyles[0].fontSize=(int)(SH*0.035f);
		guiSkin.customStyles[1].fontSize=(int)(SH*0.055f);
		guiSkin.customStyles[2].fontSize=(int)(SW*0.05f);
	}

	public virtual void Main()
	{
	}
	public virtual void loadResources()
	{
		texPause = Resources.Load("texPause", typeof(Texture)) as Texture;
		texFire = Resources.Load("texFire", typeof(Texture)) as Texture;
		texDifGun = Resources.Load("texDifGun", typeof(Texture)) as Texture;
		targetPointer = Resources.Load("targetPointer", typeof(Texture)) as Texture;
		texResume = Resources.Load("texResume", typeof(Texture)) as Texture;
		texRestart = Resources.Load("texRestart", typeof(Texture)) as Texture;
		texMenu = Resources.Load("texMenu", typeof(Texture)) as Texture;
		texBG = Resources.Load("texBG", typeof(Texture)) as Texture;
		pause = Resources.Load("paused", typeof(Texture)) as Texture;
	}
	
	public virtual void Update()
	{ 
		// Once health drops below 500 this latches true; nothing in this class sets it back to
		// false.
		if(PlayerProperties.playerHealth<500)
			isbreathe=true;
			
		if(!SPlayerProperties.GunTT.GetComponent<Animation>().isPlaying && SelWeapon == WEAPON_TT)
		{
			float tempy = character.transform.position.y;
			Vector3 tempvect = character.transform.position;
			tempvect.y = tempy;
			character.transform.position = tempvect;
		}
		
	}
	
	 public virtual void OnGUI()
	{       GUI.skin = guiSkin;
	 	guiSkin.customStyles[2].fontSize=Screen.width/40;
	 	guiSkin.customStyles[3].fontSize=Screen.width/10;	
	 	guiSkin.customStyles[4].fontSize=Screen.width/50;	
		guiSkin.customStyles[5].fontSize=Screen.width/40;	
		
		// The crosshair is hidden while looktarget holds a lock or the game is paused, lost, out
		// of time or complete. It is drawn at half the texture's size near the screen centre.
		if(crosshire == true && !gameGUI.ispaused && !gameGUI.kill && !gameGUI.timeOver && !gameGUI.levelcomplet)
			GUI.DrawTexture(new Rect(SW/2 - targetPointer.width/3.7f, SH/2 - targetPointer.height/3.4f, targetPointer.width/2, targetPointer.height/2), targetPointer);
		
		DrawGamePlayGUI();
	}
	public virtual void DrawPauseDialog()
	{}
	public virtual void DrawGamePlayGUI()
	{
			// While no cutscene stop is flagged, the movement, radar and touch controls are
			// re-enabled on every GUI call.
			if(!gameGUI.stopescene)
			{
				fpcScript.enabled = true; 
				radarScript.enabled = true;
				JoystickBG.SetActive(true);
			JoystickGameObj.SetActive(true);
				touchPad.SetActive(true);

					// OnGUI runs once per GUI event, so a held touch passes this test on many
					// calls and not once per tap. The timers, round counts and animation checks
					// below limit how often a shot actually happens.
					for (int i = 0; i < Input.touchCount; i++) 
					{
						if (rectFire.Contains(Input.GetTouch(i).position)&& Input.touchCount>0)
						{
							// The tiny delay removes the muzzle flame almost at once, so it shows
							// for about a frame.
							GameObject flame = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
							Destroy (flame, 0.000007f);
							
							// Marks the button as pressed, so it is drawn enlarged below.
							istexFire=false;
							
							if (SelWeapon == WEAPON_GUN && Time.time > timeReload && countReload>= 0 && playerGunBurst >0 &&!SPlayerProperties.GunMachine.GetComponent<Animation>().isPlaying)
							{	gameObject.layer = 1;
								gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
								CameraJerk ();
							}

							// The pistol has no reload-time check; only its round count and its
							// playing animation gate it.
							if (SelWeapon == WEAPON_TT && DplayerGunBurst >0 &&!SPlayerProperties.GunTT.GetComponent<Animation>().isPlaying)
							{	gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
								CameraJerk ();
							}

							if(SelWeapon == WEAPON_RL)
							{
								// With no launcher count, a tap only restarts the one-second
								// cooldown; otherwise a tap fires once the cooldown has passed.
								if(counterRL <=0 &&Time.time > DFireTime)
									DFireTime = (int)Time.time + 1;

								else if(Time.time > DFireTime )
								{
									DFireTime = (int)Time.time + 1;										
									CameraJerk ();
								}
							}
						}
						else
							istexFire=true;
					}
					// The weapon switch steps pistol, gun, launcher, then the pistol again.
					if (GUI.Button(new Rect(SW - SH*0.237f, SH*0.45f, SH*0.2f, SH*0.2f), texDifGun))
					{
						// With ids 1 to 3, 3 % 3 + 1 gives 1 and 2 % 3 + 1 gives 3.
						SelWeapon = SelWeapon % 3 + 1;
						changeWeapon();
					}
					if( !istexFire)
					{
					// The pressed button is drawn 5 px up and left and SH*0.02 larger than the
					// normal one.
					GUI.DrawTexture(new Rect( SW - SH * 0.237f-5, SH * 0.700f-5, SH * 0.236f, SH * 0.236f), texFire);
					}
					else
					GUI.DrawTexture(new Rect(SW - SH*0.237f, SH*0.700f, SH*0.216f, SH*0.216f), texFire);
					// Resetting the flag here means the enlarged button shows only on calls where
					// a touch in the loop above set it false.
					if( !istexFire)
					{istexFire=true;
						GUI.DrawTexture(new Rect( SW - SH * 0.237f-5, SH * 0.700f-5, SH * 0.236f, SH * 0.236f), texFire);
					}
					else
						GUI.DrawTexture(new Rect(SW - SH*0.237f, SH*0.700f, SH*0.216f, SH*0.216f), texFire);
							
			}
	}
	
	public virtual void CameraJerk()
	{

		// The fire animation plays even with an empty clip; only the sound, the round and the
		// raycast depend on rounds being left.
		if(SelWeapon == WEAPON_GUN)
		{
			SPlayerProperties.GunMachine.GetComponent<Animation>().Play("Fire");

			if(playerGunBurst>0)
			{
					AudioSource.PlayClipAtPoint(FireSound, transform.position);
					playerGunBurst--;

					checkHit();
			}

			// The reload starts only once the clip is empty and the last reload time has passed.
			if(Time.time > timeReload && playerGunBurst <= 0 && countReload > 0)
            ReloadWeapon();
		}
		if(SelWeapon == WEAPON_TT)
		{
			SPlayerProperties.GunTT.GetComponent<Animation>().Play("TTFire");
			AudioSource.PlayClipAtPoint(TTFireSound, transform.position);
			// The pistol spends a round and raycasts unconditionally, then reloads itself as soon
			// as the count reaches 0.
			DplayerGunBurst--;
			checkHit();

			if(DplayerGunBurst <= 0)
				ReloadWeapon();
		}
		if(SelWeapon == WEAPON_RL)
		{
			if(rlGunBurst >0)
			{
				// The rocket is spawned at the muzzle flame position. No reload is called here, so
				// the launcher stays empty until ReloadWeapon runs from elsewhere.
				Instantiate(rlRocket, gunFireFlamePos.transform.position , gunFireFlamePos.transform.rotation);
				AudioSource.PlayClipAtPoint(RLFireSound,  transform.position);
				rlGunBurst--;
				checkHit();
			}
		}
	}

	public virtual void changeWeapon()
	{
		// All weapons are hidden first. The pistol and gun come back only if Time.time is past
		// timeReload, so switching to either during a gun reload leaves every weapon hidden.
		SPlayerProperties.GunTT.SetActive(false);
		SPlayerProperties.GunMachine.SetActive(false);
		SPlayerProperties.RL.SetActive(false);
		
		isRL = false;
		
		if (SelWeapon == WEAPON_RL)
		{isRL = true;
			SPlayerProperties.RL.SetActive(true);
		}
		if(SelWeapon == WEAPON_TT && Time.time > timeReload)
		{
			// The pistol choice is stored as 2, which loadPlayerProperties maps back to the
			// pistol; choosing the gun stores nothing here.
			PlayerPrefs.SetInt ("SelectedGun", 2);
			PlayerPrefs.Save ();
			SPlayerProperties.GunTT.SetActive(true);
		}
		
		if(SelWeapon == WEAPON_GUN && Time.time > timeReload)
		SPlayerProperties.GunMachine.SetActive(true);
		
	}

	public virtual void ReloadWeapon()
	{		
		if(SelWeapon == WEAPON_GUN)
		{if(PlayerPrefs.GetString("SoundOn") =="True")
			AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
			SPlayerProperties.GunMachine.GetComponent<Animation>().Play("Reload");
			// The time is truncated before adding 4. For example, Time.time 12.7 gives 16, so the
			// gun waits 3.3 seconds.
			timeReload = (int)Time.time + 4;
			isReloadSec = true;
			playerGunBurst = 30;
		}
		
		if(SelWeapon == WEAPON_TT)
		{			
			SPlayerProperties.GunTT.GetComponent<Animation>().Play("TTReload");
			DplayerGunBurst = 8;
		}
		
		if(SelWeapon == WEAPON_RL)
		{
			// A launcher reload hides the particle object and grants a single rocket.
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
		}
	}
	
	
	public virtual void checkHit()
	{Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		hit = new RaycastHit();
		
		// With no hit, neither tag switch runs and hit keeps its cleared value.
		if (Physics.Raycast(ray,out hit))
		{
			if(SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN || SelWeapon == WEAPON_RL)
			{
				Debug.DrawLine (this.transform.position, hit.point,Color.red);
				print( hit.collider.name);
			}
        			switch (hit.collider.tag)
         			{
				 		case "StaticEnemyRifle" :          HitStaticEnemyRifle();            break;
				 		case "StaticEnemyGun" :          HitStaticEnemyGun();            break;             
				 		// Patrol enemies share the rifle enemy's hit handling.
				 		case "PatrolEnemy" :          HitStaticEnemyRifle();            break;
				 		case "SniperLyingEnemy" :          HitSniperLyingEnemy();            break;
				 		case "SniperEnemy" :          HitSniperEnemy();            break;
				 		case "Terrain" :                             GameObject dirtHit2 = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
																							Destroy(dirtHit2,0.7f);                break;
				 		case "Metal" :                             GameObject metalHit5 = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
																							Destroy(metalHit5,1);
																							AudioSource.PlayClipAtPoint(metalSound, transform.position);
				 																					                break;		
				 		case "metalblast":					GameObject metalHit6 = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
																							Destroy(metalHit6,1);
																							AudioSource.PlayClipAtPoint(metalSound, transform.position);
				 																					                break;	
				 													 		
				 		case "TankBody" :                             GameObject metalHit51 = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
																							Destroy(metalHit51,1);
																							AudioSource.PlayClipAtPoint(metalSound, transform.position);
				 																					                break;
				 																					                				 																					                
				 		case "Concrete" :                             GameObject concreteHit1 = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
																								Destroy(concreteHit1,2); 
				 																					                break;
				 																					                				 																					                
				 		case "wood" :                             GameObject woodHit1 = (GameObject)Instantiate(woodEffect, hit.point, transform.rotation);
																					Destroy(woodHit1,2);
				 																					                break;
				 																					                
				 																				
				 		case "Building" :                           	GameObject concreteHit = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
																							Destroy(concreteHit,0.7f);	                        break; 
																							
				 		case "Dirt" :                          GameObject dirtHit = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
																					Destroy(dirtHit,1);					                break;		
																							                	
				 		// Shooting a health pickup sets the static health directly and hides the
				 		// pickup so it cannot be taken again.
				 		case "Health" :         PlayerProperties.playerHealth = 999.9999f;           hit.collider.gameObject.SetActive(false);               break;
				 				
				 			}
	
		
		// This second switch runs after the first one. A launcher hit on Concrete therefore spawns
		// the concrete effect twice, and TankBody gets both the metal and the tank effect.
		if(SelWeapon == WEAPON_RL)
		{
				Debug.DrawLine (this.transform.position, hit.point, Color.red);
			switch (hit.collider.tag)
				{
					 		case "wall1" :                     return;
					 		case "wall2" :                   return;
					 		// wall3 has no body and falls through to the Concrete case.
					 		case "wall3" :
					 		case "Concrete" :                        GameObject eConcreteHit = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
					 																		Destroy(eConcreteHit,0.7f);
					 																		                   break;
					 																		                   
					 		case "metalblast" :                      GameObject emetalHit = (GameObject)Instantiate(tankeffect, hit.point, transform.rotation);
					 																		Destroy(emetalHit);
					 																		// The hit object is removed 5 seconds later.
					 																		Destroy(hit.collider.gameObject,5);
					 																		
					 																		                   break;
					 																		                   
					 		case "TankBody" :                       GameObject emetalHit1 = (GameObject)Instantiate(tankeffect, hit.point, transform.rotation);
					 																		Destroy(emetalHit1);
					 																		Destroy(hit.collider.gameObject,5);
					 																		gameGUI.currentTankscore++ ;
					 																		 // The tank score is clamped so it never goes past
					 																		 // 75.
					 																		 if(gameGUI.currentTankscore >= 75)
					 																		gameGUI.currentTankscore = 75;
					 																		                   break;

					 	    case "Terrain" :                    GameObject edirtHit = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
					 	    													Destroy(edirtHit,1);
					 	    													  rlRocket.gameObject.SetActive(false);               break;

					 	    // BuildingFire reads the same hit, so its effects follow the collider
					 	    // that was struck.
					 	    case "Building" :                   BuildingFire();
					 														     break;
  
				} //SWITCH ENDS
				}
	}//IF

	}//BULLET HIT ENDS
	
	 public virtual void HitSniperEnemy()
	{                                             
					GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
					Destroy(hitEffect, 0.5f);
					enemyPower--;
					
					// Death happens only on the hit that brings enemyPower to exactly 0.
					// enemyPower is a field of this component, set back to 2 on each kill.
					if(enemyPower == 0)
					{	enemyPower = 2;
					    // Disabling the collider lets later raycasts pass through the enemy while
					    // its death animation plays until it is destroyed at 3.55 seconds.
					    hit.collider.enabled = false;
					 	GetComponent<AudioSource>().PlayOneShot (enemyDie1, 2.0f);
					 	// PlayAudioClip plays the clip both at the hit point and on this object,
					 	// so enemyDie2 is heard twice.
					 	PlayAudioClip (enemyDie2, hit.point, 1.0f, 15.0f);
					 	
					 	hit.collider.gameObject.GetComponent<Animation>()["MRG_Daying_on_belt"].layer = 3;
					 	hit.collider.GetComponent<Animation>()["MRG_Daying_on_belt"].speed = 0.8f;
						hit.collider.gameObject.GetComponent<Animation>().Play("MRG_Daying_on_belt");
						Destroy(hit.collider.gameObject,3.55f);
						gameGUI.currentscore++ ;
					}
	}
	
	public virtual void BuildingFire()
	{
	    // Smoke and fire are spawned at the building's own position and rotation, not at the hit
	    // point.
	    Instantiate(prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
		Instantiate(prefabBuildingFire, hit.collider.transform.position, hit.collider.transform.rotation);
		
		}
	
	public virtual void ForBirdsAudio()
	{
		// These flags are only ever set true in this class.
		isPlayBirdsAudio=true;
		Invoke("ForBirdsAudio",15);
	}
	
	public virtual void ForCrowAudio()
	{
		isPlayCrowAudio=true;
		Invoke("ForCrowAudio",20);
	}
	
	public virtual void ForWindCrossingAudio()
	{
		isPlayWindCrossingAudio=true;
		Invoke("ForWindCrossingAudio",9);
	}

	 public virtual void GameEndWrongly()
	{PlayerProperties.playerHealth = 0;}
	
	 public virtual AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume, float distance)
        {
            // A temporary object carries a positional AudioSource and is destroyed once the clip's
            // length has passed. The same clip is also played on this object's own AudioSource at
            // volume 2, which requires one to be attached.
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
            source.clip = clip;
            source.volume = volume;
            source.minDistance = distance;
            source.Play();
            GetComponent<AudioSource>().PlayOneShot (clip, 2.0f);
            Destroy(go, clip.length);
            return source;
        }
}
