/*
 * Drives a spawned frog that chases using base movement, plays a randomly pitched hop sound, and
 * after landing a hit pulls the target toward itself until StopPulling. Its first step moves it up
 * to 350 times deltaTime toward the target, pauses half a second and records that point as its
 * start position. MovePause skips one step, and Die decrements the spawner's counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Frog : BasicEnemy
{
	public float pullForce = 50f;

	public Transform attackObject;

	public AudioClip moveSound;

	private bool movePause = false; // Pause frog movement, created for idle animation while frog sits on leaf


	private bool buffed;
	public bool IsBuffed
	{
		get
		{ 
			return buffed;
		}
		set
		{ 
			buffed = value; 
		}
	}
	private bool pulling = false;


	private ForestSpawner spawner;
	public ForestSpawner Spawner { set { spawner = value; } }

	private bool started;


	protected override void Die()
	{
		base.Die();
		// Spawner must have been set, which ForestSpawner.Spawn does.
		spawner.FrogCounter--;

	}



	public void StopPulling()
	{
		pulling = false;
		attacking = false;
	}

	protected override void FixedUpdateActions()
	{
		if (!started)
		{
			started = true;
			myTransform.position = Vector3.MoveTowards(myTransform.position, Target.position, 350f * Time.deltaTime);
			waitBetweenActions = Time.time + 0.5f; //wait in place, so frog wont teleport
			startPosition = myTransform.position;
			return;
		}

		if (!movePause)
		{
			base.FixedUpdateActions();

            if(!audioSource.isPlaying && !attacking)
            {
                audioSource.clip = moveSound;
                audioSource.pitch = Random.Range(0.6f, 1.4f);
                audioSource.Play();
            }

			float speed = Mathf.Abs(rigid.velocity.x) + Mathf.Abs(rigid.velocity.y); ;
			anim.SetFloat("Speed", speed); //sprite flips fine only while moving
		}
		else
		{
			// A pause lasts one fixed step: this step is skipped and the flag cleared.
			movePause = false;
		}

	}

	public void MovePause()
	{
		movePause = true;
		anim.SetFloat("Speed", 0f);
		rigid.velocity = new Vector2(0f, 0f);
        anim.Play("Frog");
    }





	public override void DealDamage(GameObject target)
	{
		base.DealDamage(target);

		pulling = true;
        StartCoroutine(TonguePull(target));
	}

	IEnumerator TonguePull(GameObject target)
	{
		// Every 0.1 s sets the target's velocity to pullForce toward the frog and zeroes the
		// frog's own, until pulling is cleared or hp drops below 1.
		while (pulling)
		{
			rigid.velocity = new Vector2(0f, 0f);
			if (hp < 1f)
				yield break;
			Vector3 direction = target.transform.position - myTransform.position;
			Vector2 moveVector = direction.normalized * pullForce;
			target.GetComponent<Rigidbody2D>().velocity = moveVector;

			yield return new WaitForSeconds(0.1f);
		}
	}

	protected override void Init()
	{
		Target = GameMaster.instance.pd.transform;
	}
}
