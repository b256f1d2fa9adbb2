/*
 * Hurts a Player or Enemy it collides with, but only while the CastleTrap found on it or a parent
 * reports Damages.
 */
using UnityEngine;

public class CastleWeight : MonoBehaviour {
    private CastleTrap parentScript;

	// Use this for initialization
	void Start () {
        parentScript = GetComponentInParent<CastleTrap>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
        GameObject obj = coll.gameObject;
        if (obj.tag == "Player" || obj.tag == "Enemy")
        {
            if (!parentScript.Damages) return;
            // Within 10 units the hit deals 1e10 damage with no knockback; farther away it deals
            // the trap's scaled Damage with knockback 4.
            if (Vector3.Distance(obj.transform.position, transform.position) < 10f) {
                obj.GetComponent<Damagable>().TakeDamageWithoutKnockback(1e+10f);
            }
            else
                obj.GetComponent<Damagable>().TakeDamage(parentScript.Damage, 4, transform);
        }
    }
}
