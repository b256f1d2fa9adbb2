/*
 * Item that carries the Spell component on its own GameObject. Its ground prompt shows the spell
 * tooltip, and CastSpell calls Spell.Cast without using the result. Its Awake only fetches the
 * Spell.
 */
using UnityEngine;

public class Rune : Item {
    Spell spell;

    private void Awake()
    {
        spell = GetComponent<Spell>();
    }

    public virtual Spell Spell
    {
        get
        {
            return spell;
        }
    }

    public void CastSpell()
    {
        if (spell.Cast())
        {
        }
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Player" && !pickedUp)
        {
            GameMaster.instance.ShowPickupText(GameMaster.instance.tooltipData.GetSpellTooltip(spell, itemName, false));
            GameMaster.instance.pickupItem = this;
        }
    }
}
