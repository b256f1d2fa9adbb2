/*
 * Drives a caster enemy that buffs nearby frogs, fires missiles at its target and flees after
 * taking damage. FixedUpdateActions picks one action per step in priority order: nothing while
 * casting, movement while panicking, then a buff roll, then a missile attack on cooldown. BuffFrog
 * scans a fixed area around the room and channels on the first unbuffed frog, then replaces that
 * frog's updateDelay for buffDuration. The coroutines check hp every 0.1 s, so death interrupts a
 * panic, channel or attack and plays the death animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrogShaman : BasicEnemy
{
	public float buffDuration;
	public float buffValue;
	public float buffChance;
	public float buffChannelTime;

	public GameObject buffEffectPrefab;
	public float panicTime;

	public GameObject misslePrefab;

	public AudioClip channelSound;

	private bool panic;
	private bool isCasting;

	private IEnumerator panicRoutine()
	{
		panic = true;
		// Panic sets updateDelay to 0.1 and restores the saved value afterwards; on death the loop
		// exits without restoring it.
		float normalUpdateDelay = updateDelay;
		updateDelay = 0.1f;

		float timeCount = 0f;
		do
		{
			if (hp < 1f)
			{
				panic = false;
				rigid.velocity = new Vector2();
				anim.Play(deathAnimationName);
				yield break;
			}

			// Counts in 0.1 s steps, so panicTime 1 gives about ten waits.
			timeCount += 0.1f;
			yield return new WaitForSeconds(0.1f);
		} while (timeCount < panicTime);


		panic = false;
		updateDelay = normalUpdateDelay;
		// The next missile waits a full cooldown after fleeing ends.
		attackWait = Time.time + attackCooldown;
	}

	private bool BuffFrog()
	{
		// Search area is 288 by 160 units centred on the room holder.
		Vector2 firstPoint = new Vector2(room.holder.position.x - 144f, room.holder.position.y + 80f);
		Vector2 secondPoint = new Vector2(room.holder.position.x + 144f, room.holder.position.y - 80f);

		Collider2D[] cols = Physics2D.OverlapAreaAll(firstPoint, secondPoint);

		foreach (Collider2D col in cols)
		{
			Frog frog = null;
			try
			{
				frog = col.GetComponent<Frog>();
			}
			catch (UnityException e)
			{
				Debug.LogError(e.Message);
			}

			if (frog != null)
			{

				if (!frog.IsBuffed)
				{

					try
					{
						StartCoroutine(BuffFrogRoutine(frog));
					}
					catch (MissingReferenceException e)
					{
						Debug.Log("Can't find frog, probably died\n" + e);
					}


					// Returns after the first unbuffed frog, so at most one channel starts per
					// call.
					return true;  //found frog, buffing it
				}
			}
		}

		return false; //there is no frogs to be buffed
	}

	private IEnumerator BuffFrogRoutine(Frog frog)
	{
		if (hp > 0f)
		{
			anim.Play("Cast");
		}
		// While set, FixedUpdateActions skips every other action.
		isCasting = true;
		audioSource.clip = channelSound;
		audioSource.loop = true;
		audioSource.Play();

		float timeCount = 0f;
		do
		{
			if (hp <= 0f)
			{
				anim.Play(deathAnimationName);
				audioSource.Stop();
				yield break;
			}

			timeCount += 0.1f;
			yield return new WaitForSeconds(0.1f);
		} while (timeCount < buffChannelTime);

		audioSource.Stop();

		isCasting = false;
		if (hp > 0f)
		{
			anim.Play("Idle");
		}

		// Unity's overloaded equality reports a destroyed frog as null, which detects a death
		// during the wait.
		if (frog == null)
		{
			yield break; //frog died during the channel
		}

		frog.IsBuffed = true;
		frog.GetComponent<SpriteRenderer>().color = new Color(255f, 0f, 255f);

		// The frog's own updateDelay is saved and restored when the buff ends.
		float frogNormalSpeed = frog.updateDelay;
		frog.updateDelay = buffValue;
		GameObject effect = (GameObject)Instantiate(buffEffectPrefab, frog.transform.position, Quaternion.identity);
		effect.transform.parent = frog.transform;

		yield return new WaitForSeconds(buffDuration);

		if (frog == null)
		{
			yield break; //frog died, its effect with it
		}

		Destroy(effect);
		frog.GetComponent<SpriteRenderer>().color = Color.white;
		frog.updateDelay = frogNormalSpeed;
		frog.IsBuffed = false;
	}


	/// <summary>
	/// Non-lethal damage starts a panic unless one is already running.
	/// </summary>
	protected override void TakeDamage(float damage)
	{
		base.TakeDamage(damage);

		if (hp > 0f && !panic)
		{
			StartCoroutine(panicRoutine());
		}
	}

	protected override void Attack()
	{
		StartCoroutine(AttackRoutine());
	}

	IEnumerator AttackRoutine()
	{
		// attacking covers the 1 s wind-up and 0.1 s after the shot, and is cleared on each exit
		// path.
		attacking = true;

		if (hp > 0f && !panic)
		{
			anim.Play("Cast");
			audioSource.clip = channelSound;
			audioSource.loop = true;
			audioSource.Play();
		}
		else
		{
			attacking = false;

			if (hp <= 0f)
			{
				audioSource.Stop();
				anim.Play(deathAnimationName);
			}
			yield break;

		}

		yield return new WaitForSeconds(1f);

		if (hp > 0f && !panic)
		{
			audioSource.Stop();
			anim.Play("Idle");
			GameObject missle = (GameObject)Instantiate(misslePrefab, myTransform.position, Quaternion.identity);
			EnemyMissle missleScript = missle.GetComponent<EnemyMissle>();

			missleScript.damage = damage;
			missleScript.knockback = knockback;
			// Aims at the target's position at firing time, not at cast start.
			missleScript.target = new Vector3(Target.position.x, Target.position.y, Target.position.z);
			missleScript.Activate();
		}
		else
		{
			attacking = false;

			if (hp <= 0f)
			{
				audioSource.Stop();
				anim.Play(deathAnimationName);
			}
			yield break;

		}

		yield return new WaitForSeconds(0.1f);

		attacking = false;

	}

	protected override void FixedUpdateActions()
	{
		if (isCasting)
		{
			return;
		}

		if (panic)
		{
			Move();
			return;
		}

		// Random.Range(1, 100) gives 1 to 99, so buffChance 30 passes on 29 of 99 rolls each step.
		if (Random.Range(1, 100) < buffChance)
		{
			if (BuffFrog())
			{
				return;
			}
		}

		if (attackWait < Time.time && !panic)
		{
			attackWait = Time.time + attackCooldown;
			Attack();
		}
	}

	/// <summary>
	/// Chooses the free candidate farthest from the player.
	/// </summary>
	protected override Vector3 getBestMove(Vector3[] moves)
	{
		int binIndex = 0;
		float result = 0f;

		Vector3 bestMove = myTransform.position;
		foreach (Vector3 move in moves)
		{
			Dungeon.PlacedTile gridTile = room.getGridElementAtPoint(move);
			// A candidate is free when its cell holds a FlOOR tile or no tile at all.
			bool isOccupied = true;

			if (gridTile != null)
			{
				if (gridTile.tileType == Dungeon.PlacedTile.TileType.FlOOR)
				{
					isOccupied = false;
				}
			}
			else
			{
				isOccupied = false;
			}

			// Bodies larger than 16 units also reject candidates within sizeX or sizeY of any
			// non-null grid tile.
			if (sizeX > 16f || sizeY > 16f)
			{
				foreach (Dungeon.PlacedTile tile in room.grid)
				{
					if (tile != null)
					{
						if(Vector3.Distance(tile.position, move) < sizeX || Vector3.Distance(tile.position, move) < sizeY)
						{
							isOccupied = true;
							break;
						}
					}
				}
			}


			if (!isOccupied)
			{
				float currentResult = Vector3.Distance(move, playerTransform.position);
				if (currentResult > result)
				{
					result = currentResult;
					bestMove = new Vector3(move.x, move.y, move.z);
				}
			}

			binIndex++;
		}

		// Falls back to the current position when no candidate is free; the choice is also stored
		// in nextMove.
		nextMove = bestMove;

		return bestMove;
	}


}
