/*
 * Aims a lock-on at enemies under the screen centre. Each frame Update raycasts up to MaxAimRange.
 * On an enemy tag it stores the enemy and its "targeraim" child, turns this object toward the
 * enemy and clears PlayerFire.crosshire so the normal crosshair hides. OnGUI then draws the lock
 * texture over that child's screen position.
 */
using UnityEngine;

[System.Serializable]
public class looktarget : MonoBehaviour {
	public int MaxAimRange = 10000;
	public Texture2D TargetLockOnTexture;
	private GameObject target;
	public Camera CurrentCamera;
	private GameObject point;
	private bool lockedcrosshire;
	
	 public virtual void Start () {
	 
	}
	 public virtual void Update () 
	{
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray,out hit,MaxAimRange))
		{
			// Only these three tags lock; SniperEnemy and PatrolEnemy, which PlayerFire can also
			// hit, do not.
			if(hit.collider.tag =="StaticEnemyGun" || hit.collider.tag =="StaticEnemyRifle" || hit.collider.tag =="SniperLyingEnemy")
			{
				print("hited");
				target = hit.collider.gameObject;
				point =  target.transform.FindChild("targeraim").gameObject;
				transform.LookAt(target.transform.position);
			}
			else
				target = null;
		}
		else
			target = null;
		

		if(target != null)
		{
			PlayerFire.crosshire = false;
			lockedcrosshire = true;
		}
		else
		{
			PlayerFire.crosshire = true; 
			lockedcrosshire = false;

		}
	}
	

	
	 public virtual void OnGUI() {

	Vector3 targetPoint= new Vector3 ();
	 	if(!gameGUI.ispaused  )
	 	{
		if(point)
			targetPoint = CurrentCamera.WorldToScreenPoint(point.transform.position);
			
		// WorldToScreenPoint has its origin at the bottom left, so y is flipped with Screen.height
		// to match GUI space, and the texture is centred on the point.
		if(lockedcrosshire && !gameGUI.kill&&!gameGUI.ispaused)	
			GUI.DrawTexture(new Rect(targetPoint.x - TargetLockOnTexture.width/2, Screen.height - targetPoint.y - TargetLockOnTexture.height/2, TargetLockOnTexture.width, TargetLockOnTexture.height), TargetLockOnTexture );
	}
		}
		
		public virtual void Main()
	{
	}
}
