/*
 * Periodically spawns frogs into its room until maxFrogs are counted; each frog holds a reference
 * back and decrements FrogCounter on death, and the setter clamps it at zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class ForestSpawner : BasicEnemy
{
	public GameObject spawnPrefab;
	public int maxFrogs;

	private int frogsSpawned;


	public int FrogCounter
	{
		get
		{
			return frogsSpawned;
		}
		set
		{
			if (value < 0)
			{
				frogsSpawned = 0;
			}
			else
			{
				frogsSpawned = value;
			}

		}
	}



	protected override void Init()
	{
		attackWait = Time.time + 5f; //give player game start chance
		waitBetweenActions = Time.time + 1f;
	}

	protected override void FixedUpdateActions()
	{
		if (attackWait < Time.time)
		{
			// The cooldown restarts even when the cap blocks a spawn, so the next attempt waits a
			// full cooldown.
			attackWait = attackCooldown + Time.time;

			if (frogsSpawned < maxFrogs) // max frogs alive
			{
				Spawn();
			}
		}
	}


	private void Spawn()
	{
		GameObject gameObj = GameObject.Instantiate(spawnPrefab, this.transform.position, Quaternion.identity) as GameObject;
		gameObj.transform.parent = Room.holder;


		Frog frogData = gameObj.GetComponent<Frog>();
		frogData.Room = Room;
		frogData.Spawner = this;
		room.enemies.Add(frogData);
		frogsSpawned++;
	}

}
