/*
 * Item that holds an Enchantment; while the player overlaps it before pickup, it shows its tooltip
 * and becomes the pickup item.
 */
using UnityEngine;

public class EnchantmentScroll : Item {
	public Enchantment enchantment = new Enchantment();
   
	protected override void OnTriggerStay2D(Collider2D col) {
		if (col.tag == "Player"&& pickedUp == false) {
			GameMaster.instance.ShowPickupText(TooltipString());
			GameMaster.instance.pickupItem = this;
		}
	}

	public override string TooltipString() {
		return GameMaster.instance.tooltipData.GetEnchantmentScrollTooltip (this);
	}
}
