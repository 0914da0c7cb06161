/// <summary>
/// Lobby screens. Each value is also the index of its page in LobbyControl._states, so the order
/// here is the order of that list; code reaches some pages by number (1 main board, 3 shop,
/// 4 mailbox, 11 last-week ranking, 12 mission, 13 profile).
/// </summary>
public enum LobbyState
{
	Title,			// 0 title and login
	Main,			// 1 main board with the friend ranking
	Friends,		// 2 friend list for invitations
	Shop,			// 3
	Messages,		// 4 mailbox, also hosts the lucky-bag popups
	Settings,		// 5
	RequestHeart,	// 6 friend list for asking hearts
	ShareScore,		// 7 friend list for sharing a score
	ShareLevelup,	// 8 friend list for sharing a level-up
	DailyBonus,		// 9 slot machine
	Item,			// 10 item panel before a round
	LastRanking,	// 11
	Mission,		// 12 sticker mission event
	Profile,		// 13 profile and fairies
	Connecting,		// 14 no page of its own; SetState is never given it
}
