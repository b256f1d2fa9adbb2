/*
 * Applies the parent enemy's contact damage to an overlapping player, once per arming of CanDamage
 * and only while the enemy is alive.
 */
using UnityEngine;

public class EnemyAttackManager : MonoBehaviour {

    private BasicEnemy myData;

	// Use this for initialization
	void Start () {

        myData = GetComponentInParent<BasicEnemy>();

	}

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Player" && myData.CanDamage && myData.hp > 0f)
        {
            myData.DealDamage(col.gameObject);
            myData.CanDamage = false;
        }
    }
}
