/*
 * Serializable holder of stat bonuses; Equipment.GenerateStatBonuses copies rolled strength,
 * agility, Int, max HP and spirit values into it.
 */
using UnityEngine;

[System.Serializable]
public class Enchantment {
    public float bonusDamage;
    public int bonusArmor;
    public int bonusStrength;
    public int bonusInt;
    public int bonusAgility;
    public int bonusMaxHp;
    public int bonusSpirit;
    public float bonusKnockback;
    public int bonusBlock;
    public string name;
    public int bonusCounter;
}
