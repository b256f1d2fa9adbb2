/*
 * Steers a projectile each frame toward the closest living enemy in the player's current room. The
 * orb is destroyed when no such enemy is left, when it touches a room wall, or right after it
 * damages the enemy it hits.
 */
using UnityEngine;

public class ArcaneMissleOrb : MonoBehaviour
{
    public float speed;

    private Rigidbody2D rigid;

    void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        BasicEnemy target = NearestEnemy();
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        Vector2 direction = (target.transform.position - transform.position).normalized;
        rigid.velocity = direction * speed;
    }

    private BasicEnemy NearestEnemy()
    {
        BasicEnemy nearest = null;
        // This value is only compared once nearest is set, so its starting zero never decides the
        // pick.
        float nearestDistance = 0;
        foreach (BasicEnemy enemy in GameMaster.instance.pd.CurrentRoom.enemies)
        {
            // Destroyed and dead enemies are skipped, so the orb never chases a corpse.
            if (enemy == null || enemy.hp <= 0)
            {
                continue;
            }
            float distance = Vector3.Distance(transform.position, enemy.transform.position);
            if (nearest == null || distance < nearestDistance)
            {
                nearest = enemy;
                nearestDistance = distance;
            }
        }
        return nearest;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "RoomWall")
        {
            Destroy(gameObject);
        }
        else if (other.tag == "Enemy")
        {
            BasicEnemy be = other.GetComponent<BasicEnemy>();
            // Damage is the ArcaneMissle spell's power times the player's Spellpower, and the orb
            // is used up on its first hit.
            be.TakeDamage(ArcaneMissle.instance.PowerWithPlayerBonus, 0, transform);
            Destroy(gameObject);
        }
    }
}
