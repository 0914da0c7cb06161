/// <summary>
/// Numeric codes for level-up and lucky-bag rewards and for bag, mail, play-mode and roulette
/// types, each value set explicitly.
/// </summary>
enum LevelUpRewardType {
	LVRT_CASH = 100,
	LVRT_COLOR_PANG = 101,
	LVRT_DOUBLE_PLUS = 102,
	LVRT_ALLSHOT = 103,
	LVRT_SPECIAL_FEVER = 104,
	/// <summary>
	/// Numbering jumps from 104 to 107 here.
	/// </summary>
	LVRT_SUPER_CHANGE = 107,
	LVRT_HP = 200,
	LVRT_COIN = 500
}

enum LuckyBagRewardType {
	LBRT_ITEM_COLORPANG = 1,
	LBRT_ITEM_TIMEPLUS = 2,
	LBRT_ITEM_ALLSHOT = 3,
	LBRT_ITEM_SPECIALFEVER = 4,
	LBRT_ITEM_SUPERCHANGE = 5,
	LBRT_COIN = 6,
	LBRT_CASH = 7
}

enum LuckyBagType {
	LBT_BAG1 = 10,
	LBT_BAG2 = 11,
	LBT_BAG3 = 12,
	LBT_BAG4 = 13,
	LBT_BAG5 = 14
}

enum MailType {
	MT_HPREQ = 1,
	MT_HPGIFT = 2,
	MT_HPREQGIFT = 3,
	MT_HPTIMEGIFT = 4,
	/// <summary>
	/// The lucky-bag mail values 10 to 14 match the LuckyBagType numbers member for member.
	/// </summary>
	MT_LUCKYBAG1 = 10,
	MT_LUCKYBAG2 = 11,
	MT_LUCKYBAG3 = 12,
	MT_LUCKYBAG4 = 13,
	MT_LUCKYBAG5 = 14
}

enum PLAYMODETYPE {
	PMT_MOON = 100,
	PMT_BOSS = 101,
	PMT_LOVE = 102,
	PMT_BONUS = 103
}

enum RouletteChargeType {
	RCT_FREE = 0,
	RCT_CASH = 1,
	RTC_COIN = 2
}

enum RouletteMissionType {
	RMT_SCORE = 0,
	RCT_COMBO = 1
}
