/*
 * Keeps an enemy dormant until its target comes within triggerDistance, then runs the base
 * behaviour each step, holding still while attacking and switching between the Move and Idle
 * animations by current speed.
 */
using UnityEngine;

public class Creeper : BasicEnemy {

	public float triggerDistance;

	private bool isTriggered;

	protected override void FixedUpdateActions()
	{
		if (isTriggered)
		{
			if (attacking)
			{
				rigid.velocity = new Vector2(0f, 0f);
				return;
			}

			base.FixedUpdateActions();

			float speed = Mathf.Abs(rigid.velocity.x) + Mathf.Abs(rigid.velocity.y);

			if (speed > 0f)
			{
				anim.Play("Move");
			}
			else if (!attacking)
			{
				anim.Play("Idle");
			}
		}
		else
		{
			if (Vector3.Distance(myTransform.position, Target.position) < triggerDistance)
				isTriggered = true;
		}
	}

	protected override void Die()
	{
		anim.SetBool("Dead", true);
		base.Die();
	}
}
