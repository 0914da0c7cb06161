//--------------------------------------------------------------------------------------------------------------------------------------

enum GachaRewardType
{
    /// <summary>
    /// Values are explicit and start at 1, so 0 is no member of this enum.
    /// </summary>
    GT_HP_5                 = 1,
    GT_HP_10                = 2,
    GT_COIN_5               = 3,
    GT_COIN_10              = 4,
    GT_EASYCAHNGE_1         = 5,
    GT_HOLICMODE_1          = 6,
};

/// <summary>
/// A separate numbering from GachaRewardType: both start at 1, so the same integer names different
/// rewards depending on which enum it is cast to.
/// </summary>
enum GachaRewardType_V2
{
	GT_V2_ITEM_COLORPANG	= 1,
	GT_V2_ITEM_TIMEPLUS		= 2,
	GT_V2_ITEM_ALLSHOT		= 3,
	GT_V2_ITEM_SPECIALFEVER	= 4,
	GT_V2_COIN_10			= 5,
	GT_V2_COIN_50			= 6,
	GT_V2_COIN_200			= 7,
	GT_V2_ITEM_SUPERCHANGE	= 8,
};

//--------------------------------------------------------------------------------------------------------------------------------------
