/*
 * An enemy that explodes on contact: attacking plays a randomly pitched explosion sound, and
 * touching the player deals damage and slows them by 50 for 10 seconds.
 */
using UnityEngine;

public class EvilSpirit : BasicEnemy
{
	public AudioClip explosionSound;
	public Vector3 StartPosition { get { return startPosition; } set { startPosition = value; } }

	protected override void Init()
	{
		audioSource.pitch = Random.Range(0.8f,1.2f);
	}

	protected override void Attack()
	{
		audioSource.clip = explosionSound;
		audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;
		audioSource.pitch = Random.Range(0.7f,1.3f);
		audioSource.Play();
		base.Attack();
	}

	public override void DealDamage(GameObject target)
	{
		if (target.tag == "Player")
		{
			// hp below zero also stops EnemyAttackManager from applying further contact damage.
			hp = -1;
			PlayerData playerData = GameMaster.instance.pd;
			playerData.TakeDamage(damage, knockback, myTransform);
			GameMaster.instance.enemyBuffsManager.SlowPlayer(50f, 10f);

			if (enemySound != null)
			{
				audioSource.Stop();
				audioSource.volume = GameMaster.instance.settings.soundEffectsVolume;
				audioSource.clip = enemySound;
				audioSource.Play();
			}
			CanDamage = false;
		}
	}
}
