/// <summary>
/// Error codes in the errCode field of the server's replies (0 is success). The high half is the
/// area, the low half the error. 0x00020002 (131074) is left out: LobbyControl.OnAddNewHeart tests
/// that one by its number.
/// </summary>
public enum LINEDASH_ERROR_CODE
{
	// rubies, coins and items
	ERR_NOT_ENOUGH_CASH						= 0x00020003,
	ERR_NOT_ENOUGH_COIN						= 0x00020004,
	ERR_EXCEED_MAX_COIN						= 0x00020005,
	ERR_EXCEED_MAX_ITEMCOUNT				= 0x00020006,
	ERR_NOT_ENOUGH_ITEM_LEVEL				= 0x00020007,

	// friends
	ERR_EXCEED_GIVEHP_COUNT					= 0x00030001,
	ERR_EXCEED_REQHP_COUNT					= 0x00030002,
	ERR_EXCEED_INVITE_COUNT					= 0x00030003,
	ERR_EXCEED_DORMANT_COUNT				= 0x00030004,

	// fairies
	ERR_INVALID_FAIRYID						= 0x00040001,
	ERR_ALREADY_BUYFAIRY					= 0x00040002,
	ERR_ALREADY_UPGRADE						= 0x00040003,

	// sticker mission
	ERR_STICKERMISSION_CLOSED				= 0x00050001,
	ERR_STICKERMISSON_NOT_COMPLETED			= 0x00050002,
	ERR_IS_ALREADY_REWARDED					= 0x00050003,
	ERR_STICKERMISSON_APPROVEDOWNLOD_FAILED	= 0x00050004,
}
