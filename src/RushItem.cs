/// <summary>
/// Rare items that join the item panel's list for the next round (ItemPurchasing.OnAddRareItem).
/// Each value is the item's code.
/// </summary>
public enum RushItem
{
	GM_PowerUp		= ItemType.IT_DIRECTOR_POWERUP,
	GM_EasyCombo	= ItemType.IT_EASY_COMBO,
	SupriseGift		= ItemType.IT_SUPRISE_GIFT,
	PowerLove		= ItemType.IT_POWER_LOVE,
	SexyBoss		= ItemType.IT_CHARMING_BOSS,
}
