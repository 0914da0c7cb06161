/// <summary>
/// Ids of the lobby messages that LobbyControl dispatches (OnRelayLobby) and looks up in the
/// lobby's extras (OnJoinLobby). Each value is the nMsgID of the message class cast in that case,
/// so a value must change together with its class.
/// </summary>
public enum LobbyMessageTag
{
	SinglePlayerStartToC			= 6301482,		// XXP_LINEDASH_V5_SinglePlayStartToC
	FriendRankingToC				= 81659082,		// XXP_LINEDASH_V6_FriendRankingToC
	MainUIToC						= 127471018,	// XXP_LINEDASH_V4_MainUIToC
	AddHPToC						= 15948010,		// XXP_LINEDASH_AddHPToC
	SinglePlayResultToC				= 128841226,	// XXP_LINEDASH_V5_SinglePlayResultToC
	SinglePlayLvUpResultToC			= 27579034,		// XXP_LINEDASH_V4_SinglePlayLvUpResultToC
	SinglePlayNewRecordResultToC	= 223690650,	// XXP_LINEDASH_SinglePlayNewRecordResultToC
	FriendListToC					= 202166602,	// XXP_LINEDASH_V5_FriendListToC
	BuyCashItemInShopToC			= 133523338,	// XXP_LINEDASH_V6_BuyCashItemInShopToC
	BuyHPItemInShopToC				= 111873786,	// XXP_LINEDASH_BuyHPItemInShopToC
	MainPlayStartToC				= 190156186,	// XXP_LINEDASH_MainPlayStartToC
	SinglePlayRankingResultToC		= 15444602,		// XXP_LINEDASH_SinglePlayRankingResultToC
	LimitTimeHPRewardInfoToC		= 180688858,	// XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC
	MailListToC						= 49756074,		// XXP_LINEDASH_MailListToC
	InviteFriendToC					= 202848570,	// XXP_LINEDASH_V5_InviteFriendToC
	UseHPInMailBoxToC				= 78730730,		// XXP_LINEDASH_UseHPInMailBoxToC
	GiveHPInMailBoxToC				= 242879114,	// XXP_LINEDASH_GiveHPInMailBoxToC
	AcceptAllMailToC				= 255500538,	// XXP_LINEDASH_AcceptAllMailToC
	ReqHPFriendToC					= 66680378,		// XXP_LINEDASH_ReqHPFriendToC
	GiveHPFriendToC					= 240190250,	// XXP_LINEDASH_GiveHPFirendToC
	LinkUpLineToC					= 214762714,	// XXP_LINEDASH_LinkUpLineToC
	ItemUnLockResultToC				= 163621690,	// XXP_LINEDASH_SinglePlayItemUnLockResultToC
	GachaToC						= 126707050,	// XXP_LINEDASH_V2_GachaToC
	UserItemListToC					= 84561674,		// XXP_LINEDASH_UserItemListToC
	FriendPastRankingToC			= 215561626,	// XXP_LINEDASH_FriendPastRankingToC
	EventPopupToC					= 231417738,	// XXP_LINEDASH_AchivementInfoListToC
	GachaInfoToC					= 163510778,	// XXP_LINEDASH_GachaInfoToC
	RareItemNotiToC					= 245925674,	// XXP_LINEDASH_RareItemNotiToC
	LastRankingRewardInfoToC		= 111657882,	// XXP_LINEDASH_LastRankingRewardInfoToC
	CoinToC							= 174360986,	// XXP_LINEDASH_V2_CoinToC
	RouletteDiscountInfoToC			= 265577594,	// XXP_LINEDASH_V3_RouletteDiscountInfoToC
	RouletteEnableInfoToC			= 247758762,	// XXP_LINEDASH_V5_RouletteEnableInfoToC
	RouletteInfoToC					= 182163850,	// XXP_LINEDASH_V3_RouletteInfoToC
	RouletteSpinningToC				= 56490218,		// XXP_LINEDASH_V3_RouletteSpinningToC
	DailySpinSpinningToC			= 211636842,	// XXP_LINEDASH_V3_GachaNoticeToC
	ShareRankingUpToC				= 248662378,	// XXP_LINEDASH_ShareChangedRankingToC
	ShareLevelUpToC					= 89181674,		// XXP_LINEDASH_ShareTimeLineLevelUpToC
	ShareNewRecordToC				= 142078026,	// XXP_LINEDASH_ShareTimeLineNewRecordToC
	BonusStageEnableInfoToC			= 14326906,		// XXP_LINEDASH_V3_BonusStageEnableInfoToC
	BonusStageNotiToC				= 180122394,	// XXP_LINEDASH_V3_BonusStageNotiToC
	SinglePlayBonusStageSuccessToC	= 86821674,		// XXP_LINEDASH_V4_SinglePlayBonusStageStartToC
	SinglePlayBonusStageResultToC	= 100584522,	// XXP_LINEDASH_V3_SinglePlayBonusStageResultToC
	BuyItemInShopToC				= 111224010,	// XXP_LINEDASH_BuyItemInShopToC
	GiveCashFriendToC				= 88828746,		// XXP_LINEDASH_V4_GiveCashFriendToC
	DormantLoginNoticeToC			= 173145594,	// XXP_LINEDASH_V4_DormantLoginNoticeToC
	MyProfileToC					= 54833002,		// XXP_LINEDASH_V6_MyProfileToC
	UpgradeFairyToC					= 52912938,		// XXP_LINEDASH_V5_UpgradeFairyToC
	BuyFairyInShopToC				= 40680282,		// XXP_LINEDASH_V5_BuyFairyInShopToC
	EquipFairyToC					= 92462426,		// XXP_LINEDASH_V5_EquipFairyToC
	GachaEnableInfoToC				= 181521002,	// XXP_LINEDASH_V5_GachaEnableInfoToC
	OpenLuckyBagInMailBoxToC		= 184455914,	// XXP_LINEDASH_OpenLuckyBagInMailBoxToC
	StickerMissionToC				= 129096410,	// XXP_LINEDASH_V2_StickerMissionToC
	ApproveStickerDownloadToC		= 215502874,	// XXP_LINEDASH_V2_ApproveStickerDownloadToC
	StickerMissionRewardToC			= 254527050,	// XXP_LINEDASH_V2_StickerMissionRewardToC

	// Only handed over with the lobby's extras at join.
	NoticeListToC					= 131635482,	// XXP_LINEDASH_V3_NoticeListToC
	LuckyBagEventOpenToC			= 42855146,		// XXP_LINEDASH_LuckyBagEventOpenToC
	StickerMissionOpenToC			= 239030954,	// XXP_LINEDASH_V2_OpenStickerMissionToC
}
