/*
 * Gives a 2D game object hit points and its reactions to damage: a hit sound, a brief red flash,
 * optional knockback with blood particles, and destruction once hp reaches zero.
 * InitDamagableComponents must run before any damage, because knockback relies on the cached
 * transform and rigidbody. Every step is virtual so subclasses can replace it. The hit and
 * hittable flags are only switched by the timed unhittable coroutine and the properties.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Transform))]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Rigidbody2D))]
public class Damagable : MonoBehaviour {

	public float hp = 10;
	public AudioClip isHitSound;

	protected bool hit;
	protected bool hittable = true;
	protected Transform myTransform;
	protected Rigidbody2D rigid;
	protected AudioSource audioSource;
	protected ParticleSystem blood;
	protected Color originalColor = new Color (1, 1, 1);

	protected virtual void InitDamagableComponents() {
		myTransform = transform;
		rigid = GetComponent<Rigidbody2D> ();
		blood = GetComponent<ParticleSystem> ();
	}

	protected virtual void TakeDamage (float damage) {
		// Objects already at zero or below ignore further damage, so Die is reached only on the
		// hit that crosses zero.
		if (hp <= 0) {
			return;
		}
		hp -= damage;
		if (isHitSound != null) {
			audioSource.Stop ();
			// The pitch is picked from 0.8 to 1.3 on each hit, so repeated hits vary.
			audioSource.pitch = Random.Range (0.8f, 1.3f);
			audioSource.clip = isHitSound;
			audioSource.Play ();
		}
		StartCoroutine (TakeDamageFlicker ());
		if (hp <= 0) {
			Die();
		}
	}

	protected virtual void Die() {
		Destroy (gameObject);
	}

	public virtual bool Hit {
		get {
			return hit;
		}
		set {
			hit = value;
		}
	}

	public virtual bool Hittable {
		get {
			return hittable;
		}
		set {
			hittable = value;
		}
	}
		
	/// <summary>
	/// Sets both flags for the given number of seconds and then restores them. If calls overlap,
	/// each one restores the flags when its own wait ends.
	/// </summary>
	protected virtual IEnumerator makeUnhittable(float time) {
		hit = true;
		hittable = false;
		yield return new WaitForSeconds (time);
		hit = false;
		hittable = true;
	}

	public virtual void MakeUnhitableForAMoment() {
		StartCoroutine (makeUnhittable (0.5f));
	}

	public virtual void TakeDamageWithoutKnockback(float damage) {
		if (hp <= 0) {
			return;
		}
		TakeDamage (damage);
	}

	public virtual void TakeDamage(float damage, float knockback, Transform damageSource) {
		// A zero force or a missing source skips knockback but still applies the damage.
		if (knockback != 0 && damageSource != null) {
			StartCoroutine (Knockback (knockback, damageSource));
		}
		TakeDamage (damage);
		if (blood != null) {
			blood.Play ();
		}
	}
		
	protected virtual IEnumerator Knockback(float force, Transform damagingUnit) {
		// The push is the source-to-target offset, not normalized, so it grows with distance. With
		// force 3 and the object 2 units right of the source, the velocity becomes (6, 0).
		float xDir = myTransform.position.x - damagingUnit.position.x;
		float yDir = myTransform.position.y - damagingUnit.position.y;
		Vector2 knock = new Vector2 (force * xDir, force * yDir);
		rigid.velocity = knock;
		yield return new WaitForSeconds (0.1f);
		// Zeroing the velocity after 0.1 s ends the knockback.
		rigid.velocity = new Vector2 (0f, 0f);
	}

	protected virtual IEnumerator TakeDamageFlicker() {
		GetComponent<SpriteRenderer> ().color = Color.red;
		yield return new WaitForSeconds (0.1f);
		// The color resets to white, not to whatever color the renderer had before.
		GetComponent<SpriteRenderer> ().color = originalColor;
	}

}
