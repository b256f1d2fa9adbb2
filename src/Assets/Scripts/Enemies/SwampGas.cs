/*
 * A gas cloud that moves downward at speed, destroys itself once Time.time passes duration, and
 * damages a player inside it at most once per damageCooldown seconds.
 */
using UnityEngine;

public class SwampGas : MonoBehaviour {

	[HideInInspector]
	public float duration;

	[HideInInspector]
	public float damage;

	public float speed;

	float damageWait;
	public float damageCooldown = 0.5f;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -1 * speed);
	}
	
	// Update is called once per frame
	void Update () {
		// duration holds an absolute end time, not a length.
		if (Time.time > duration) {
			Destroy (gameObject);
		}
	}

	void OnTriggerStay2D(Collider2D other) {

		if (damageWait >= Time.time)
			return;

		if (other.tag == "Player") {
			damageWait = Time.time + damageCooldown;
			GameMaster gm = GameMaster.instance;
			gm.pd.TakeDamage (damage, false);
		}
	}
}
