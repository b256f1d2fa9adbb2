/*
 * Deals 1 damage with knockback 30 to the Player, or to an Enemy collider not named AttackObject.
 */
using UnityEngine;

public class FireCollision : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            col.GetComponent<Damagable>().TakeDamage(1f, 30f, transform);
        }
        else if (col.tag == "Enemy" && col.name != "AttackObject")
        {
            col.GetComponent<Damagable>().TakeDamage(1f, 30f, transform);
        }
    }
}
