/*
 * Equipment whose ActivateUsable reports success, and logs, only for the USABLE type; subclasses
 * such as RubyHeart override both methods.
 */
using UnityEngine;

public class UsableItem : Equipment {
    public float cooldown;

    public virtual bool ActivateUsable()
    {
        if(equipmentType != EquipmentType.USABLE)
        {
            return false;
        }
        Debug.Log("Use item");
        return true;
    }

    public override string GetEquipmentTooltip(bool compare)
    {
        return "usable";
    }
}
