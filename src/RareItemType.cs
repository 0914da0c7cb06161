/// <summary>
/// Kinds of the rare item offered before a round (XXP_LINEDASH_RareItemInfo.itemType), sent back
/// as rareItemType when the round starts. 0 is no rare item, which RareItemPopup refuses.
/// </summary>
public enum RareItemType
{
	RIT_DIRECTOR_POWERUP	= 1,
	RIT_EASY_COMBO			= 2,
	RIT_SUPRISE_GIFT		= 3,
	RIT_POWER_LOVE			= 4,
	RIT_CHARMING_BOSS		= 5,
}
