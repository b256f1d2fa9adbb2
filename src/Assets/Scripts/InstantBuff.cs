/*
 * Trigger pickup: when a Player-tagged collider enters, it runs the overridable PickupEffect and
 * then destroys itself.
 */
using UnityEngine;

public class InstantBuff : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            PickupEffect(other.transform);
            Destroy(gameObject);
        }
    }

    public virtual void PickupEffect(Transform player)
    {

    }
}
