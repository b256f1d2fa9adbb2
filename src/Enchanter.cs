/*
 * Opens the enchanting menu on interaction, marks the player as enchanting and stops the player's
 * movement.
 */
using UnityEngine;

public class Enchanter : Interactive {
	private PlayerData pd;
	public override void Interaction () {
		if (pd == null)
			pd = GameMaster.instance.pd;
		pd.pc.IsAtEnchanting = true;
		GameMaster.instance.ShowEnchantingMenu ();

		pd.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
	}
}
