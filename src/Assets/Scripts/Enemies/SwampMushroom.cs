/*
 * An enemy whose actions play an attack animation, while SpawnGas places gas clouds on the eight
 * grid cells around its nearest movement position; its delay is re-rolled each action and its tint
 * is random.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwampMushroom : BasicEnemy {
	public float randomDelayOffset = 0.5f;
	public GameObject gasPrefab;
	public float gasDuration;

	[HideInInspector]
	public List<Transform> bossList;

	float baseDelay;

	protected override void Init() {
		//override to have updateDelay random;

		baseDelay = updateDelay;
		// With updateDelay 2 and offset 0.5 the delay falls between 1.5 and 2.5; baseDelay keeps
		// the original so repeated rolls don't drift.
		updateDelay = Random.Range (baseDelay - randomDelayOffset, baseDelay + randomDelayOffset);
		waitBetweenActions = Time.time + updateDelay;

		Color color = new Color (Random.Range (0.6f, 1f), Random.Range (0.6f, 1f), Random.Range (0.3f, 1f));

		GetComponent<SpriteRenderer> ().color = color;
		originalColor = color;
	}

	protected override void FixedUpdateActions() {
		updateDelay = Random.Range (baseDelay - randomDelayOffset, baseDelay + randomDelayOffset);
		SpawnGasStart ();
	}

	void SpawnGasStart() {
		anim.Play ("Attack");
	}

	public void SpawnGas() {

		audioSource.clip = attackSound;
		audioSource.pitch = Random.Range (0.8f, 1.2f);
		audioSource.loop = false;
		audioSource.Play();

		Vector3[] spawns = getGasSpawnLocations ();

		foreach (Vector3 loc in spawns) {
			GameObject gasObj = (GameObject)Instantiate (gasPrefab, new Vector3(loc.x, loc.y+16,loc.z), Quaternion.identity);
			SwampGas gas = gasObj.GetComponent<SwampGas> ();
			// SwampGas expects an absolute end time, so the duration is added to the current time.
			gas.duration = Time.time + gasDuration;
			gas.damage = damage;
		}
	}

	protected Vector3[] getGasSpawnLocations() {

		Vector3 currPos = myTransform.position;
		Vector3 nearest = room.getNearestMovemntPosition (currPos);
		Vector3[] spawnLocations = new Vector3[8];

		int index = 0;
		// i and j each step over -1, 0 and 1, giving nine offsets; skipping the centre leaves
		// exactly eight, filling the array.
		for (int i = -1; i < 2; i++) {
			for (int j = -1; j < 2; j++) {

				if (i == 0 && j == 0) {
					continue;
				}
				spawnLocations [index] = new Vector3 (nearest.x+i*horizontalMoveDistance, nearest.y+j*verticalMoveDistance, 0);
				index++;
			}
		}

		return spawnLocations;

	}

	protected override void Die() {
		
		// Removes itself from the owning list before the base death runs.
		if (bossList != null)
			bossList.Remove (transform);
		
		base.Die ();

	}

}
