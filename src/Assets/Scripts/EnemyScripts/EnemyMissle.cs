/*
 * Sends a projectile in a straight line at maxSpeed toward a target fixed when Activate runs,
 * rotated to face its travel. Touching the player deals damage and plays the death animation. Room
 * walls, and obstacles when blockedByObstacles is set, also stop it.
 */
using UnityEngine;

public class EnemyMissle : MonoBehaviour {

    [HideInInspector]
    public Vector3 target;

    public float maxSpeed;

    [HideInInspector]
    public float damage;
    [HideInInspector]
    public float knockback;
    public string deathAnimation;

	public bool blockedByObstacles = true;

	public void Activate()
    {

        // Degrees normalized to 0 to 360: a target straight below gives -90, stored as 270, and
        // Cos/Sin then yield (0, -1).
        float angle = Mathf.Atan2((target.y - transform.position.y), (target.x - transform.position.x)) * 180 / Mathf.PI;

        if (angle < 0f)
        {
            angle += 360f;
        }

        transform.rotation = Quaternion.Euler(0f, 0f, angle);

        float rad = Mathf.Deg2Rad * angle;
        Vector2 nowyWektor = new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));

        nowyWektor = new Vector2(nowyWektor.x * maxSpeed, nowyWektor.y * maxSpeed);

        GetComponent<Rigidbody2D>().velocity = nowyWektor;
    }

    public void Die()
    {
        Animator anim = GetComponent<Animator>();
        anim.Play(deathAnimation);
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GameMaster.instance.pd.TakeDamage(damage, knockback, transform);
			Die();
        }

        if(other.tag == "RoomWall" || (blockedByObstacles && other.tag == "Obstacle"))
        {
            Die();
        }
    }
}
