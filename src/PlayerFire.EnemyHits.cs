using UnityEngine;

public partial class PlayerFire
{
	public virtual void HitStaticEnemyRifle()
	{
		HitStaticEnemy(true);
	}

	public virtual void HitStaticEnemyGun()
	{
		HitStaticEnemy(false);
	}

	public virtual void HitSniperLyingEnemy()
	{
		HitStaticEnemy(false);
	}

	// Like HitSniperEnemy, but the enemy's own death clip (on its back or on its belt) plays on its
	// StaticEnemyAI1 model, whose Update then freezes the body.
	void HitStaticEnemy(bool dyingOnBack)
	{
		GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
		Destroy(hitEffect, 0.5f);
		enemyPower--;

		if(enemyPower == 0)
		{
			enemyPower = 2;
			hit.collider.enabled = false;
			GetComponent<AudioSource>().PlayOneShot (enemyDie1, 2.0f);
			PlayAudioClip (enemyDie2, hit.point, 1.0f, 15.0f);

			StaticEnemyAI1 enemy = hit.collider.GetComponent<StaticEnemyAI1>();
			string deathClip = dyingOnBack ? enemy.dyingonBackAnim.name : enemy.dyingOnBeltAnim.name;
			enemy.model.GetComponent<Animation>()[deathClip].layer = 3;
			enemy.model.GetComponent<Animation>().Play(deathClip);
			Destroy(hit.collider.gameObject,3.55f);
			gameGUI.currentscore++ ;
		}
	}
}
