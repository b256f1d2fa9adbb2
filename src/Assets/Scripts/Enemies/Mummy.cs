/*
 * An enemy with two lives whose hits also poison the player; its first death breaks it into a
 * slower half form, and only its second death runs the base death.
 */
using UnityEngine;

public class Mummy : BasicEnemy {

	public float poisonDamage;
	public float poisonDuration;
	bool Half;

	void Break(){
		anim.SetBool ("Half", true);
		anim.SetTrigger ("Break");
		Half = true;
		// The half form always restarts at 10 hp.
		hp = 10;
		maxSpeed = maxSpeed / 2;
	}

	public void EnableMovement(){
		canMove = true;
	}

	protected override void Die(){
		if (!Half) {
			Break();
		} else {
			base.Die ();
			anim.SetBool ("Dead", true);
		}
	}

	protected override void Move() {
		
		//Play Move animation
		if (Half) {
			anim.Play ("HalfWalk");
		} else {
			anim.Play ("Walk");
		}
		base.Move ();
	}

	public override void DealDamage(GameObject target) {
		base.DealDamage(target);
		GameMaster.instance.enemyBuffsManager.PoisonPlayer (poisonDamage, poisonDuration);
	}
}
