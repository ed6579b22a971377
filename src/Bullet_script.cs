/*
 * Pushes the bullet forward on spawn and removes it after one second or on collision, leaving an
 * explosion.
 */
using UnityEngine;

[System.Serializable]
public class Bullet_script : MonoBehaviour {
	
	public GameObject explosion_Prefab;
	
	public virtual void Start() {
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*50); 
		// Called by its name string, so renaming DestroyObject silently breaks this timer.
		Invoke("DestroyObject",1);
	}
	
	public virtual void OnCollisionEnter(Collision collision) {
		foreach (var contact in collision.contacts) {
			
			// Only the print depends on the tag; the explosion and destruction happen for every
			// collider hit.
			if(contact.otherCollider.tag.Equals("Player") || contact.otherCollider.tag.Equals("MainCamera"))			
				print("target hited");
			Instantiate(explosion_Prefab, contact.point, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	
	public virtual void DestroyObject() {
		Destroy(gameObject);
	}

}
