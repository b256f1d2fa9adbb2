/*
 * Stomp hitbox for FrogBoss. On the player's entry while the boss is alive, it clears damaging and
 * routes the hit through the boss's DealDamage, so each entry hits once.
 */
using UnityEngine;

public class FrogStompCollider : MonoBehaviour
{
    public FrogBoss frogBossScript;
    [HideInInspector]
    public bool damaging;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && frogBossScript.hp > 0)
        {
            // Clearing the flag here lets FrogBoss start charging its next stomp.
            damaging = false;
            frogBossScript.DealDamage(GameMaster.instance.pd.gameObject);
        }
    }


}
