/*
 * Holds the English wording of the game's messages, popups, titles and help-page addresses as
 * public static fields, plus one string array. Nothing here runs; the fields are plain values that
 * are only read. Because the values are matched by field name, renaming a field here or in
 * Japanese leaves that key without its English text. A \n starts a new line in the shown text.
 * Each {n} slot takes the value given at that position, so callers must pass values in slot order.
 */
namespace Multilingual
{
	/// <summary>
	/// English texts, used for every language other than Japanese. desc.SetLanguage copies the
	/// fields by name, so this class must have exactly the fields of Japanese, with the same format
	/// slots ({0}, {1}, ...) in the same meaning. The web pages are the same as the Japanese ones.
	/// </summary>
	internal class English
	{
		//	Key															// String
		public static string FailedToAccess = "Failed to connect.\nPlease try again.";
		public static string MaintenanceTitle = "Important Notice";
		public static string NowInMaintenance = "The game is under maintenance.";
		/// <summary>
		/// Two slots: {0} is the day count and {1} the hour count, so 2 and 5 give "2d 5h left".
		/// The next key uses the same scheme with hours and minutes.
		/// </summary>
		public static string WeeklyResetTime_DayHour = "{0}d {1}h left";
		public static string WeeklyResetTime_HourMinute = "{0}h {1}m left";
		/// <summary>
		/// The limits of 100 sends, requests and invitations and of 999 hearts are fixed in these
		/// texts. They do not follow any value read at run time, so a changed limit needs a change
		/// here and in Japanese.
		/// </summary>
		public static string WarningSendHeart = "You can send hearts to up to 100 friends an hour.";
		public static string WarningRequestHeart = "You can ask up to 100 friends a day for hearts.";
		public static string WarningInviteFriend = "You can invite up to 100 friends a day.";
		public static string WarningExceedHearts = "You can hold up to 999 hearts.";
		public static string ShareRankingUp = "Tell your friend about your new rank.";
		public static string ShareLevelUp = "Post this to your timeline?";
		public static string ShareBestScore = "Post this to your timeline?";
		public static string OnRequestHeartClicked = "Ask your friend for a heart.";
		/// <summary>
		/// Holds only the separator placed after a sender's name; it has no slot.
		/// </summary>
		public static string FromWho = ":";
		public static string RequestHeart = "Could you send me\na heart?";
		public static string GiveHeart = "Here is a heart for you!";
		/// <summary>
		/// {0} is the count of extra coins for accepting the heart within the hour.
		/// </summary>
		public static string GiveHeartPlusCoin = "A heart has arrived.\nAccept it within an hour\nfor {0} extra coins!";
		/// <summary>
		/// {0} is the hearts and {1} the coins the invitation earned, in that order.
		/// </summary>
		public static string SuccessInviteReward = "Invitation sent.\nYou got {0} hearts\nand {1} coins.";
		public static string OnHeartButtonClicked = "Send a heart to your friend.";
		public static string OnWakeUpButtonClicked = "Call your friend back\nwith a ruby as a present?\nYou get a ruby too!";
		public static string OnInviteButtonClicked = "Send an invitation to your friend.\nInviting friends earns you\nhearts and coins.";
		public static string RareItem2Colors = "Clear the mission blocks that\nappear during the game\nfor far more combos.";
		public static string RareItem2Seconds = "Every mission block you clear\nduring the game adds 2 seconds.";
		/// <summary>
		/// {0} is the ruby count; {1} stands alone on the last line.
		/// </summary>
		public static string RubyPurchasingQuestion = "Buy\n{0} rubies?\n{1}";
		public static string HeartPurchasingQuestion = "Exchange for {0} rubies?";
		public static string RubyPurchasingNotice = "Your rubies have been charged.";
		public static string HeartPurchasingNotice = "Your hearts have been charged.";
		public static string NeedMoreRubies = "Not enough rubies!\nTap OK to go\nto the ruby shop.";
		public static string NeedMoreCoinForRoulette = "Not enough coins!";
		/// <summary>
		/// The 900 limit on hearts and items appears here and again in ExceedInventory, which has
		/// the same limit but no line breaks.
		/// </summary>
		public static string overHeartSlotMachine = "Your inventory is full.\nThe LUCKY BOX can be used only while\nyou hold 900 or fewer hearts and items each.";
		/// <summary>
		/// The 5-ruby cost is fixed in the text, while TrySlotMachine takes its coin cost through
		/// slot {0}.
		/// </summary>
		public static string NotInPossesion = "Spin the LUCKY BOX\nto get items!\nA spin costs 5 rubies.";
		public static string TrySlotMachine = "Try the LUCKY BOX?\nA spin costs {0} coins.";
		public static string ClientVersionMismatch = "A new version is available.\nPlease update to play the game.";
		public static string ClientVersionWarning = "A new version is available. Update now?";
		public static string QuitGame = "Quit the game?";
		public static string ForcedDisconnection = "Lost the connection\nto the game server.\nConnect again?";
		public static string RequestFail = "Connection error. Please\ntry again in a moment.";
		public static string FAQ = "FAQ";
		public static string HELP = "Help";
		public static string ContactUs = "Contact Us";
		public static string Notice = "Notice";
		public static string ReceiveRuby = "You got a ruby!";
		public static string UseRubyMessage = "Use {0} rubies.";
		public static string BeanBonusMessage = "Bean bonus +{0}";
		/// <summary>
		/// The only text naming a seasonal bag, so it fits just that event.
		/// </summary>
		public static string RubyPurchasingEvent = "Your ruby purchase is complete.\nA New Year lucky bag\nhas arrived in your mailbox.\nOpen it now!";
		public static string Slots = "Lucky Box Policy";
		public static string Commerce = "Commercial Transactions Notice";
		public static string SyncLineFriend = "Logged in with LINE.\nConnect to the game again\nto load your friend list.";
		public static string Invite_EmptyList = "No friends to invite.";
		public static string Share_EmptyList = "No friends to share with.";
		public static string Request_EmptyList = "No friends to ask.";
		/// <summary>
		/// The same meaning as RequestFail, worded for a failed purchase.
		/// </summary>
		public static string PurchaseFailed = "Connection error.\nPlease try again\nin a moment.";
		public static string PurchaseUndelivered = "No response.\nPlease try again.";
		public static string AllAccepted = "All accepted.";
		public static string ItemUnlock = "Items are now available!\nUse them to go for\na higher score!";
		public static string PlatformNotAvailable = "The network is unstable.\nPlease try again.";
		/// <summary>
		/// The 99999 ruby limit is fixed in the text, like the heart limit above.
		/// </summary>
		public static string WarningExceedRuby = "You can hold up to 99999 rubies.";
		public static string ExceedInventory = "You cannot hold any more items. The LUCKY BOX can be used only while you hold 900 or fewer hearts and items each.";
		public static string PlzLineLogin = "Please log in with LINE to share.";
		public static string NeedMoreRuby = "You do not have enough rubies.\nTap OK to go\nto the ruby shop.";
		public static string MissionEventFinish = "The mission stamp event has ended.";
		public static string NeedMoreCoin = "You do not have enough coins.\nBesides playing, you also earn coins\nby inviting friends!";
		public static string FullOfInventoryInLuckyBox = "Your item box is full!\nUse some items before\nusing the LUCKY BOX.";
		public static string AchievementHeart = "Well done!\nHere are {0} hearts\nfor you!";
		public static string WelcomeRuby = "Thank you for playing!\nHere are {0} rubies\nas a token of our thanks!";
		public static string WelcomeHeart = "Getting the hang of it?\nHere is a special present:\n{0} hearts for you!";
		/// <summary>
		/// {0} is the player's rank and {1} the coin prize.
		/// </summary>
		public static string LastRankingReward = "Congratulations!\nYou ranked number {0}!\nHere are {1} coins as your prize!\nGo for number one this week too!";
		public static string ExceedCoin = "You hold the most coins\nyou can, so the coins were\nnot received. Spend some\non the LUCKY BOX.";
		/// <summary>
		/// An array rather than a string, read by position. Japanese needs the same six entries in
		/// the same order. Only the first entry has a slot, {0}, for the coin amount; the other
		/// five are item names.
		/// </summary>
		public static string[] TodayReward =
		{
			"{0} coins",
			"Color Flash",
			"Double Plus",
			"All Shot",
			"Special Fever",
			"Super Change",
		};
		/// <summary>
		/// Four slots: {0}/{1} is the start of the period and {2}/{3} its end.
		/// </summary>
		public static string MissionEventPeriod = "{0}/{1} - {2}/{3}";
		public static string MissionInComplete = "You get the stamp after clearing all the missions!";
		/// <summary>
		/// The count of four missions is fixed in the text; {0} is the ruby reward.
		/// </summary>
		public static string MissionEventReward = "All 4 missions cleared!\nHere are {0} rubies for you.";
		public static string AlreadyRewarded = "You have already received the rubies.";
		public static string RouletteMissionCombo = "{0} combos";
		/// <summary>
		/// {0} is the total score to reach; the line break splits the sentence before "of".
		/// </summary>
		public static string RouletteMissionScore = "Reach a total score\nof {0}!";
		public static string AlertInstallLine = "To download the stickers,\nLINE must be installed.";
		public static string WelcomebackReward = "We have been waiting for you!\n\nWelcome back! Here are\n{0} rubies as a present.";

		/// <summary>
		/// Ends with a space, so whatever is joined after it reads as a separate word.
		/// </summary>
		public static string ClinetVersion = "Version ";
		public static string CommerceUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1736&docid=3252927";
		public static string BossWifeGuideUrl = "http://support.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=4931215&fdate=0&fcate=0&ftitle=1";
		public static string MiniBeanGuideUrl = "http://support.gamepublisher.example/lg/jp/help/qanda/index?m=read&bbsid=1785&docid=5185354&fdate=0&fcate=0&ftitle=1";
		/// <summary>
		/// The only address with a format slot, {0}. It must be filled before the address is
		/// opened.
		/// </summary>
		public static string ContactUsUrl = "http://portal.gamepublisher.example/lg/jp/help/qanda/index?m=read&bbsid=2075&docid=4427597&gver={0}";
		public static string SlotUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=3553053&fdate=0&fcate=0&ftitle=1";
		public static string CsCenterUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=3379033&fdate=0&fcate=0&ftitle=1";
		/// <summary>
		/// Each Alpha field is a second address beside the plain field of the same name. Like every
		/// field, it must also exist in Japanese.
		/// </summary>
		public static string CsCenterUrlAlpha = "http://alpha-portal.gamepublisher.example/help/notice/index?m=read&bbsid=2467&docid=52468&fdate=0&fcate=0&ftitle=1";
		public static string HelpUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1786&docid=3868502&fdate=0&fcate=0&ftitle=1";
		public static string HelpUrlAlpha = "http://alpha-portal.gamepublisher.example/help/notice/index?m=read&bbsid=2468&docid=56055";
		public static string NoticeUrl = "http://portal.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=3868525&fdate=0&fcate=0&ftitle=1";
		public static string NoticeUrlAlpha = "http://alpha-portal.gamepublisher.example/help/notice/index?m=read&bbsid=2467&docid=56057";
		public static string HelpTipURL = "http://support.gamepublisher.example/lg/jp/help/qanda/index?m=read&bbsid=1785&docid=4445594";
		public static string DailyBonusURL = "http://support.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=4500865&fdate=0&fcate=0&ftitle=1";
		/// <summary>
		/// Holds an address even though its name, unlike its neighbours, has no Url in it.
		/// </summary>
		public static string InfoMissionSticker = "http://support.gamepublisher.example/help/notice/index?m=read&bbsid=1785&docid=4556107&fdate=0&fcate=0&ftitle=1";
	}
}
