/// <summary>
/// Game item codes as the server sends them (buyGameItemCodeList, shop and reward lists). The
/// level-up rewards are these codes plus 100 (LevelUpRewardType) and the lucky-bag item rewards
/// share the first five (LuckyBagRewardType); 5 and 6 are the rare items that no reward gives.
/// </summary>
public enum ItemType
{
	IT_COLOR_PANG			= 1,
	IT_TIME_PLUS			= 2,
	IT_ALL_SHOT				= 3,
	IT_HOLIC_MODE			= 4,
	IT_DIRECTOR_POWERUP		= 5,
	IT_EASY_COMBO			= 6,
	IT_SUPER_CHANGE			= 7,
	IT_SUPRISE_GIFT			= 8,
	IT_POWER_LOVE			= 9,
	IT_CHARMING_BOSS		= 10,
}
