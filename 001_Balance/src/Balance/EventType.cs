/*
 * Stat event kinds with explicit values from 0 to 20, so each name keeps a fixed number if members
 * are reordered.
 */
namespace Balance
{
	public enum EventType
	{
		None = 0,
		Agility = 1,
		Strength = 2,
		Intelligence = 3,
		Hp = 4,
		Accuracy = 5,
		Dodge = 6,
		AttackSpeed = 7,
		PhysArmor = 8,
		MagicResist = 9,
		PhysCritRate = 10,
		MagicCritRate = 11,
		PhysDamage = 12,
		MagicDamage = 13,
		HpRegeneration = 14,
		ManaRenegeration = 15,
		Vampirism = 16,
		HealthBuff = 17,
		MaxHp = 18,
		PhysPenetration = 19,
		MagicPenetration = 20
	}
}
