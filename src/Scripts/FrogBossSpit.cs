/*
 * A boss projectile. Within 10 units of its stored target, it leaves a puddle at the target point
 * and removes itself through the inherited DestroyMe.
 */
using UnityEngine;

public class FrogBossSpit : EnemyMissle
{
    public GameObject puddlePrefab;
    void Start() {
        transform.SetParent(GameMaster.instance.CurrentDungeon.transform);
    }

    void Update() {
        if(Vector3.Distance(transform.position, target) < 10) {
            Die();
        }
    }

    public void Die() {
        Instantiate(puddlePrefab, target, Quaternion.identity);
        DestroyMe();
    }
}
