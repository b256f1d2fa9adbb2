/*
 * A ground hazard that damages the player at most once per damageCooldown while they stand in it.
 * After duration seconds it plays its Death animation. DestroyMe removes the object.
 */
using UnityEngine;

public class FrogBossPuddle : MonoBehaviour
{
    public float damageCooldown;
    public float damage;
    public float duration;
    private float lifespan;
    private float damageWait;

    private Animator anim;

    void Start()
    {
        transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
        // The expiry time is fixed when the puddle spawns.
        lifespan = Time.time + duration;
        anim = GetComponent<Animator>();
        anim.Play("Birth");
    }

    void Update()
    {
        if (lifespan < Time.time) {
            Die();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // damageWait starts at 0, so the first contact deals damage at once.
        if (damageWait < Time.time)
        {
            if (other.tag == "Player")
            {
                damageWait = Time.time + damageCooldown;
                GameMaster.instance.pd.TakeDamageWithoutKnockback(damage);               
            }
        }
    }

    public void DestroyMe() {
        Destroy(gameObject);
    }

    public void Die()
    {
        GetComponent<Animator>().Play("Death");
    }
}
