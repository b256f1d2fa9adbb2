/*
 * Drives a stationary boss that alternates between summoning minion mushrooms and spitting volleys
 * of missiles at the player. Attack runs every fixed step and, once the cooldown expires, starts
 * one of two animations. It plays SpawnMushrooms when fewer than 8 minions are tracked or the
 * player is too close for a direction, and otherwise plays Attack with an AttackDirection
 * parameter. SpawnMushrooms, LaunchMissles and the sound methods are public and not called within
 * this class. Each clears attacking when its work finishes. The spawnedMushrooms list is handed to
 * every minion through its bossList field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MushroomBoss : BasicBoss
{
	public GameObject misslePrefab;
	public GameObject spawnPrefab;

	public int numberOfSpawns;

	public float xSpitAttackSplash;
	public float ySpitAttackSplash;

	public int misslesCount;

	public AudioClip mushrromSummonSound;
	public AudioClip mushroomSpitCharge;
	public AudioClip mushroomSpit;


	private int attackDirection;

	private List<Transform> spawnedMushrooms = new List<Transform>();


	public void PlaySummonSound()
	{
		audioSource.clip = mushrromSummonSound;
		audioSource.Play();
		audioSource.loop = false;

	}

	public void PlayMushroomSpitChargeSound()
	{
		audioSource.clip = mushroomSpitCharge;
		audioSource.Play();
		audioSource.loop = false;
	}

	protected override void BossInit()
	{
		base.BossInit();
		// Each fight starts with an empty minion list.
		spawnedMushrooms = new List<Transform>();
	}

	protected override void Cinematic()
	{
		GameMaster.instance.CinematicMode = false;
		GameMaster.instance.MusicManager.SetMusic(GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().bossMusic);
	}

	protected override void FixedUpdateActions()
	{
		Attack();
	}

	protected override void Attack()
	{
		if (attackWait < Time.time)
		{
			attackDirection = GetAttackDirection();

			// With 8 or more minions the boss spits if a direction exists; otherwise it summons,
			// though SpawnMushrooms adds none once 8 are tracked.
			if (spawnedMushrooms.Count < 8 || attackDirection < 0)
			{
				anim.Play("SpawnMushrooms");
			}
			else
			{
				anim.SetInteger("AttackDirection", attackDirection);
				anim.Play("Attack");

			}

			attackWait = Time.time + attackCooldown;
		}
	}

	public void LaunchMissles()
	{
		audioSource.clip = mushroomSpit;
		audioSource.Play();
		audioSource.loop = false;

		StartCoroutine(LaunchMisslesRoutine());
	}

	IEnumerator LaunchMisslesRoutine()
	{
		// Int Random.Range excludes the maximum, so misslesCount 10 fires 8 to 11 missiles.
		int randomMisslesCount = Random.Range(misslesCount - 2, misslesCount + 2);

		for (int i = 0; i < randomMisslesCount; i++)
		{

			Vector3 randomPosition = getRandomTargetPosition();

			GameObject missle = (GameObject) Instantiate(misslePrefab, myTransform.position, Quaternion.identity);
			EnemyMissle missleScript = missle.GetComponent<EnemyMissle>();
			missle.transform.SetParent(this.gameObject.transform);

			missleScript.target = randomPosition;
			missleScript.damage = damage;
			missleScript.knockback = knockback;
			missleScript.Activate();

			// Launches are staggered 30 to 60 ms apart.
			yield return new WaitForSeconds(Random.Range(0.03f, 0.06f));
		}

		// Direction and attacking reset only after the whole volley is out.
		attackDirection = -1;
		attacking = false;
	}


	Vector3 getRandomTargetPosition()
	{
		Vector3 randomPosition = new Vector3(0f, 0f, 0f);

		// Directions 0 and 3 (player above or below) spread shots horizontally around the player;
		// 1 and 2 (player left or right) spread them vertically; any other value returns the zero
		// vector.
		if (attackDirection == 0 || attackDirection == 3)
		{
			randomPosition = new Vector3(playerTransform.position.x + Random.Range(-xSpitAttackSplash, xSpitAttackSplash), playerTransform.position.y, playerTransform.position.z);
		}
		else if (attackDirection == 1 || attackDirection == 2)
		{
			randomPosition = new Vector3(playerTransform.position.x, playerTransform.position.y + Random.Range(-ySpitAttackSplash, ySpitAttackSplash), playerTransform.position.z);
		}

		return randomPosition;
	}



	int GetAttackDirection()
	{
		float xDiff = myTransform.position.x - playerTransform.position.x;
		float yDiff = myTransform.position.y - playerTransform.position.y;

		float absXDif = Mathf.Abs(xDiff);
		float absYDif = Mathf.Abs(yDiff);

		// Returns -1 while the player is within 16 horizontally and 24 vertically; otherwise the
		// larger axis decides. Boss at (0,0), player at (-40,10): xDiff 40 beats 10 and is
		// positive, giving 1.
		if (absXDif >= 16f || absYDif >= 24f)
		{
			if (absXDif > absYDif)
			{
				return xDiff > 0 ? 1 : 2;
			}
			else
			{
				return yDiff > 0 ? 3 : 0;
			}
		}
		else
		{
			return -1;
		}

	}

	public void SpawnMushrooms()
	{
		// Adds up to numberOfSpawns minions but stops once 8 are tracked.
		for (int i = 0; i < numberOfSpawns && spawnedMushrooms.Count < 8; i++)
		{
			Vector3 randomSpawnPostion;
			// Draws new random points until none lies within 16 units of a tracked minion.
			do
			{
				randomSpawnPostion = getRandomSpawnPosition();
			}
			while (positionOccupiedByShroom(randomSpawnPostion));

			GameObject spawnObj = (GameObject) Instantiate(spawnPrefab, randomSpawnPostion, Quaternion.identity);
			spawnObj.transform.SetParent(Room.holder);
			spawnObj.transform.position = randomSpawnPostion;
			SwampMushroom mushroomData = spawnObj.GetComponent<SwampMushroom>();
			mushroomData.Room = Room;
			// Every minion receives the same list object the boss counts against.
			mushroomData.bossList = spawnedMushrooms;
			room.enemies.Add(mushroomData);
			spawnedMushrooms.Add(spawnObj.transform);
		}

		attacking = false;
	}

	private Vector3 getRandomSpawnPosition()
	{
		float randomX;
		if (Random.Range(0f, 1f) >= 0.5f)
		{
			// Offsets of 32 to 112 horizontally and 32 to 64 vertically keep each minion at least
			// 32 units from the boss on both axes.
			randomX = Random.Range(32f, 112f);
		}
		else
		{
			randomX = Random.Range(-112f, -32f);
		}

		float randomY;
		if (Random.Range(0f, 1f) >= 0.5f)
		{
			randomY = Random.Range(32f, 64f);
		}
		else
		{
			randomY = Random.Range(-64f, -32f);
		}


		return new Vector3(myTransform.position.x + randomX, myTransform.position.y + randomY, myTransform.position.z);
	}

	private bool positionOccupiedByShroom(Vector3 position)
	{
		if (spawnedMushrooms.Count < 1)
		{
			return false;
		}

		foreach (Transform mushPos in spawnedMushrooms)
		{
			if (Vector3.Distance(mushPos.position, position) < 16f)
			{
				return true;
			}
		}

		return false;
	}
}
