/*
 * Holds the player's three weapon objects, starting stats and the static health that PlayerFire
 * and the pickup code read without a reference. Start and resetPlayerProperties set the same
 * defaults. Update drives the breathing animation each frame from a movement flag, taken from
 * FPSInputController in the Windows editor and from Joystick elsewhere. loadPlayerProperties,
 * called from PlayerFire.Start, turns the saved "SelectedGun" value into PlayerFire's SelWeapon.
 */
using UnityEngine;

[System.Serializable]
public class PlayerProperties : MonoBehaviour {

	public PlayerFire SPlayerRotation;
	
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;

	
	public int playerAmmos;
	public int playerArmorPower;
	public int playerGernadesHave;

	
	[System.NonSerialized]
	 public static float playerHealth ;
	
	 public virtual void Start () 
	{
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth= 1000;
	}
	
	 public virtual void Update () 
	{
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(FPSInputController.isPlayerMoveActive==true)
			{
				// The speed is set after Play, so the moving breath runs at 4x.
				GameObject.Find("BreathAnim").GetComponent<Animation>().Play("BreathSimple");
				GameObject.Find("BreathAnim").GetComponent<Animation>()["BreathSimple"].speed=4 ;
			}
			else
				GameObject.Find("BreathAnim").GetComponent<Animation>().Play("IdleBreath");
		}
		else
		{
			if(Joystick.isPlayerMoveActive==true)
			{
				print("true");
				GameObject.Find("BreathAnim").GetComponent<Animation>().Play("BreathSimple");
				GameObject.Find("BreathAnim").GetComponent<Animation>()["BreathSimple"].speed=4 ;
			}
			else{
				print("false");
				GameObject.Find("BreathAnim").GetComponent<Animation>().Play("IdleBreath");}
		}
		
	}
	
	
	public virtual void resetPlayerProperties()
	{
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave = 0;
		playerHealth= 1000;
	}
	
	 public virtual void savePlayerProperties()
	{
		print("savePlayerProperties");
	}
	
	 public virtual void loadPlayerProperties()
	{
		// A value of 2 selects the pistol and 1 the gun. Anything else, including an unset key
		// read as 0, falls back to the gun and saves 1, so the next load takes the gun branch.
		if(PlayerPrefs.GetInt ("SelectedGun") == 2)
		{
			SPlayerRotation.SelWeapon=SPlayerRotation.WEAPON_TT;
			GunTT.SetActive(true);
		}
		else if(PlayerPrefs.GetInt ("SelectedGun") == 1)
		{
			SPlayerRotation.SelWeapon=SPlayerRotation.WEAPON_GUN;
			GunMachine.SetActive(true);
			GunTT.SetActive(false);
		}
		else
		{
			SPlayerRotation.SelWeapon=SPlayerRotation.WEAPON_GUN;
			PlayerPrefs.SetInt ("SelectedGun", 1);
			PlayerPrefs.Save ();
		}
	}
		public virtual void Main()
	{
	}
}
