/*
 * Usable item that heals a fraction of max HP, capped at MaxHP. After one use ready stays false,
 * and later calls return false without healing.
 */
using UnityEngine;

public class RubyHeart : UsableItem {
    public float healPercent;
    [HideInInspector]
    public bool ready = true;

    public override bool ActivateUsable()
    {
        if (ready)
        {
            float heal = (GameMaster.instance.pd.MaxHP * healPercent);
            // With MaxHP 100, healPercent 0.3 and hp 80, the sum 80 + 30 exceeds 100, so hp is set
            // to 100.
            if ((GameMaster.instance.pd.hp + heal) > GameMaster.instance.pd.MaxHP)
            {
                GameMaster.instance.pd.hp = GameMaster.instance.pd.MaxHP;
            }
            else
            {
                GameMaster.instance.pd.hp += heal;
            }
            ready = false;
            return true;
        }
        return false;
    }

    public override string GetEquipmentTooltip(bool compare)
    {
        return GameMaster.instance.tooltipData.GetUsableTooltip(itemName);
    }
}
