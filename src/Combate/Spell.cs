/*
 * Base for castable spells: Cast refuses with a floating message when the spell is on cooldown or
 * mana is short. Otherwise it spends the mana, restarts the cooldown and runs the subclass's
 * ActualCast. GameMaster.Update advances cooldownCounter for spells in the rune slots and clears
 * onCooldown.
 */
using UnityEngine;

public abstract class Spell : MonoBehaviour {
	public float manaCost;
	public float cooldown;
	public float power;
	public float aoe;
	public float duration;
	[HideInInspector]
	public float cooldownCounter;
	[HideInInspector]
	public bool onCooldown;

	public float Cooldown {
		get { return cooldown; }
	}

	public float PowerWithPlayerBonus {
		// Spellpower scales the base value, so power 10 with Spellpower 1.5 gives 15.
		get { return power * GameMaster.instance.pd.Spellpower; }
	}

	public float AOEWithPlayerBonus {
		get { return aoe * GameMaster.instance.pd.Spellpower; }
	}

	public float GetDurationWithPlayerBonus {
		get { return duration * GameMaster.instance.pd.Spellpower; }
	}

	public bool Cast () {
		PlayerData pd = GameMaster.instance.pd;
		int lang = (int)GameMaster.instance.settings.tooltipLang;
		if (onCooldown) {
			Utils.FloatText (GameMaster.instance.tooltipData.spellOnCooldown [lang], Color.white);
			return false;
		}
		if (pd.Mana < manaCost) {
			Utils.FloatText (GameMaster.instance.tooltipData.notEnoughMana [lang], Color.blue);
			return false;
		}
		pd.Mana -= manaCost;
		cooldownCounter = 0;
		onCooldown = true;
		ActualCast ();
		return true;
	}

	protected abstract void ActualCast ();
}
