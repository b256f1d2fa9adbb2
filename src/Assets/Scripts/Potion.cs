/*
 * Pickup that restores fractions of max HP and mana, caps each at its maximum and refreshes the
 * matching bar.
 */
using UnityEngine;

public class Potion : InstantBuff {
    public float healPercent;
    public float manaPercent;

    public override void PickupEffect(Transform player)
    {
        PlayerData pd = player.GetComponent<PlayerData>();
        if(healPercent > 0f)
        {
            // healPercent is a fraction: 0.25 with MaxHP 200 heals 50, and any hp above 200 is cut
            // back to 200.
            float heal = (pd.MaxHP * healPercent);
            pd.hp += heal;
            if (pd.hp > pd.MaxHP)
            {
                pd.hp = pd.MaxHP;
            }
            GameMaster.instance.pd.UpdateHealthBar();
        }
        if(manaPercent > 0f)
        {
            float mana = (pd.MaxMP * manaPercent);
            pd.Mana += mana;
            if (pd.Mana > pd.MaxMP)
            {
                pd.Mana = pd.MaxMP;
            }
            GameMaster.instance.pd.UpdateManahBar();
        }
    }
}
