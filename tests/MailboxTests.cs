using UnityEngine;
using Xunit;

// Hearts and their refill timer, the mailbox, lucky bags and the lobby's small server pushes.
public class MailboxTests
{
	const string Timer = "/Lobby/hpbar/hearts/_heartPlusInfo";
	const string Row = "/Lobby/messages/_messageList/Mover/_msgListItem(Clone)";
	const string BagRow = "/Lobby/messages/_messageList/Mover/_luckybagListItem(Clone)";
	const string Bag = "/Lobby/messages/_luckybagEvent";
	const string BagResult = "/Lobby/messages/_resultPopup";

	// Logs in with my info: that many hearts, the seconds to the next one, three unread mails.
	static void Login(int hearts, int seconds, params string[] extras)
	{
		// The test's extra lines go to Boot ahead of the info line below, so a test can add its
		// own server data without changing the login.
		Play.Boot(extras);
		Play.Do("extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"cash\":15,\"coin\":1234,\"hp\":" + hearts + ",\"remainHPSec\":" + seconds + ",\"newMailCount\":3}}", "wait 3");
	}

	// The mailbox wants a LINE-linked account: the first tap links it and the game logs in again,
	// the second opens the mailbox, and the server answers with these mails.
	static void OpenMailbox(string mails)
	{
		// After the link is confirmed and the game logs in again, the message button is tapped a
		// second time; the mail-list request comes from that second tap, and the recv answers it.
		Play.Do("tap /Lobby OnMessageButtonClicked", "wait 0.5", "tap /YesNoDialog OnOkay", "wait 1", "tap /Lobby OnEnterButtonClicked", "wait 3",
			"tap /Lobby OnMessageButtonClicked", "wait 0.5", "recv XXP_RENVIMEX_MailListToC {\"mailList\":[" + mails + "]}", "wait 0.1");
	}

	static string Mail(int id, int type)
	{
		// Every field is derived from the id: for id 12 the friend number is 100 + 12 = 112 and
		// the nick is "N12", and the photo URL stays empty.
		return "{\"mailID\":" + id + ",\"mailType\":" + type + ",\"friendUserNo\":" + (100 + id) + ",\"friendNick\":\"N" + id + "\",\"friendPhotoUrl\":\"\"}";
	}

	static int FullHearts()
	{
		// Counts the heart sprites at animation index 0, which the tests read as full hearts; with
		// seven hearts the tests expect five, so the count stops at the number of sprites.
		int full = 0;
		foreach (PackedSprite heart in LobbyControl.instance._hearts._sprites)
			if (heart.CurAnimIndex == 0)
				++full;
		return full;
	}

	static UIScrollList Mails
	{
		get { return LobbyControl.instance._messages._messageList; }
	}

	[Fact]
	public void HeartsCountDownAskForOneAndPlayWithoutHeartsOffersTheShop()
	{
		Login(3, 65, "extra XXP_LINEDASH_HPShopToC {\"saleHPItemList\":[{\"itemCode\":7,\"count\":5,\"price_cash\":3}]}");
		Play.Do("wait 2");
		Assert.Equal(3, FullHearts());
		// With 65 seconds to the next heart at login, three hearts show and after the waits the
		// timer reads 01:01.
		Assert.Equal("01:01", Play.Text(Timer));
		Play.Do("wait 60");
		// One second before the countdown runs out nothing has been asked for; the next second
		// brings 00:00 and exactly one add-heart request.
		Assert.Empty(Play.Sent<XXP_LINEDASH_AddHPToS>());
		Play.Do("wait 1");
		Assert.Equal("00:00", Play.Text(Timer));
		Assert.Single(Play.Sent<XXP_LINEDASH_AddHPToS>());

		Play.Do("recv XXP_LINEDASH_AddHPToC {\"hp\":4,\"remainHPSec\":300}", "wait 1.1");
		Assert.Equal(4, FullHearts());
		// The reply restarts the countdown: 300 seconds less the one second waited shows 04:59.
		Assert.Equal("04:59", Play.Text(Timer));
		Play.Do("recv XXP_LINEDASH_AddHPToC {\"hp\":7}", "wait 1.1");
		Assert.Equal(5, FullHearts());
		// Seven hearts fill all five sprites, and the timer label turns into the surplus: 7 − 5
		// gives "+2".
		Assert.Equal("+2", Play.Text(Timer));

		// With zero hearts the play-start reply opens the heart refill instead of a round, and its
		// button leads to the shop.
		Play.Do("recv XXP_LINEDASH_AddHPToC {\"hp\":0,\"remainHPSec\":300}", "tap /Lobby OnPlayButtonClicked", "wait 0.1", "recv XXP_LINEDASH_MainPlayStartToC {}", "wait 0.1");
		Assert.True(GameObject.Find("/Lobby/main/HeartRefill"));
		Play.Do("tap /Lobby/main/HeartRefill OnRefillButtonClicked", "wait 0.1");
		Assert.False(GameObject.Find("/Lobby/main/HeartRefill"));
		Assert.Equal(LobbyState.Shop, LobbyControl.instance.state);
		// The shop's heart item shows the count from the sale list given at login: 5 becomes "X5".
		Assert.Equal("X5", Play.Text("/Lobby/shop/_heartItem/_quantity"));
	}

	[Fact]
	public void MailboxListsAcceptsSendsBackAcceptsAllAndShowsAnEmptyBox()
	{
		// The lucky-bag event is opened at login, and the reward info sets the 50 coins that the
		// give-heart-plus-coin text expects.
		Login(2, 100, "extra XXP_LINEDASH_LuckyBagEventOpenToC {\"bOpen\":true}");
		Play.Do("recv XXP_LINEDASH_V6_LimitTimeHPRewardInfoToC {\"rewardCoin\":50}");
		// Four mails of types 2, 1, 4 and 11 in this order. Row 0 is mail 12 and the last row,
		// index 3, is the lucky-bag mail.
		OpenMailbox(Mail(12, 2) + "," + Mail(11, 1) + "," + Mail(13, 4) + "," + Mail(14, 11));
		Assert.Single(Play.Sent<XXP_RENVIMEX_MailListToS>());
		string box = Play.Do("show /Lobby/messages");
		Assert.Contains(desc.GiveHeart, box);
		Assert.Contains(desc.RequestHeart, box);
		Assert.Contains(string.Format(desc.GiveHeartPlusCoin, 50), box);
		// Reads 4, the number of rows, not the 3 new mails of the login info.
		Assert.Equal("4", Play.Text("/Lobby/messages/_unreadCount"));
		Assert.Equal(4, Mails.Count);
		Assert.True(Mails.GetItem(3).gameObject.GetComponent<LuckyBagMsgListItem>());

		Play.Do("tap " + Row + " OnAcceptButtonClicked", "wait 0.1");
		// The accept tap hits mail 12, and the request carries its id with its list index 0.
		XXP_LINEDASH_UseHPInMailBoxToS use = Assert.Single(Play.Sent<XXP_LINEDASH_UseHPInMailBoxToS>());
		Assert.Equal(12, use.mailID);
		Assert.Equal(0u, use.mailIndex);
		// The reply removes row 0, sets hearts to 3 and sets the unread count from its
		// newMailCount.
		Play.Do("recv XXP_RENVIMEX_UseHPInMailBoxToC {\"mailIndex\":0,\"newMailCount\":3,\"hp\":3}", "wait 0.1");
		Assert.Equal(3, FullHearts());
		Assert.Equal("3", Play.Text("/Lobby/messages/_unreadCount"));
		Assert.Equal(3, Mails.Count);

		// Mail 11, the heart request, is now the first plain row; sending a heart back answers it,
		// and after the reply its text is gone.
		Play.Do("tap " + Row + " OnSendButtonClicked", "wait 0.1");
		XXP_RENVIMEX_GiveHPInMailBoxToS give = Assert.Single(Play.Sent<XXP_RENVIMEX_GiveHPInMailBoxToS>());
		Assert.Equal(11, give.mailID);
		Play.Do("recv XXP_RENVIMEX_GiveHPInMailBoxToC {\"mailIndex\":0,\"newMailCount\":2,\"hp\":3}", "wait 0.1");
		Assert.Equal(2, Mails.Count);
		Assert.DoesNotContain(desc.RequestHeart, Play.Do("show /Lobby/messages"));

		Play.Do("tap /Lobby/messages OnAcceptAllButoonClicked", "wait 0.1");
		// Accept-all sends one request and shows the all-accepted dialog at once, before any reply
		// has come.
		Assert.Single(Play.Sent<XXP_RENVIMEX_AcceptAllMailToS>());
		Assert.Equal(desc.AllAccepted, Play.Text("/YesNoDialog/message"));
		Play.Do("tap /YesNoDialog OnOkay", "recv XXP_RENVIMEX_AcceptAllMailToC {\"hp\":4}", "wait 0.1");
		Assert.Equal(4, FullHearts());
		// After the reply only the lucky-bag row is left, so accept-all does not take it.
		Assert.Equal("1", Play.Text("/Lobby/messages/_unreadCount"));
		Assert.Equal(1, Mails.Count);
		Assert.True(GameObject.Find(BagRow));

		// A list reply without mails empties the box, shows the no-messages sign and hides the
		// unread count.
		Play.Do("recv XXP_RENVIMEX_MailListToC {}", "wait 0.1");
		Assert.Equal(0, Mails.Count);
		Assert.True(GameObject.Find("/Lobby/messages/_noMessages"));
		Assert.False(LobbyControl.instance._messages._noMessages.IsHidden());
		Assert.True(LobbyControl.instance._messages._unreadCount.IsHidden());
	}

	[Fact]
	public void LuckyBagOpensOnceAndShowsItsRewardAfterTheAnimations()
	{
		Login(2, 100, "extra XXP_LINEDASH_LuckyBagEventOpenToC {\"bOpen\":true}");
		// The bag mail comes second, so the open request carries index 1.
		OpenMailbox(Mail(12, 2) + "," + Mail(14, 12));
		Play.Do("tap " + BagRow + " OnOpenButtonClicked", "wait 0.1");
		Assert.True(GameObject.Find(Bag));
		// The row's button only opens the bag popup; nothing goes to the server yet.
		Assert.Empty(Play.Sent<XXP_LINEDASH_OpenLuckyBagInMailBoxToS>());

		// Two taps in a row still send a single open request, with the mail's id, its index and
		// its mail type 12 as the bag type.
		Play.Do("tap " + Bag + " OnOpenButtonClicked", "tap " + Bag + " OnOpenButtonClicked", "wait 0.1");
		XXP_LINEDASH_OpenLuckyBagInMailBoxToS open = Assert.Single(Play.Sent<XXP_LINEDASH_OpenLuckyBagInMailBoxToS>());
		Assert.Equal(14, open.mailID);
		Assert.Equal(1u, open.mailIndex);
		Assert.Equal(12, open.luckyBagType);

		// The reply's 1734 coins are 1234 plus the 500 reward. After 1.5 s the label shows them
		// and the row is gone, but the result popup comes only 0.5 s later.
		Play.Do("recv XXP_LINEDASH_OpenLuckyBagInMailBoxToC {\"mailIndex\":1,\"newMailCount\":1,\"rewardType\":6,\"amount\":500,\"cash\":15,\"coin\":1734,\"hp\":2}", "wait 1.5");
		Assert.Equal("1734", Play.Text("/Lobby/_coinCount"));
		Assert.Equal(1, Mails.Count);
		Assert.False(GameObject.Find(BagRow));
		Assert.False(GameObject.Find(BagResult));
		Play.Do("wait 0.5");
		Assert.Equal("*500", Play.Text(BagResult + "/_plusCount"));

		Play.Do("tap " + BagResult + " OnOkayButtonClicked", "wait 0.1");
		// OK closes both the result and the bag popup.
		Assert.False(GameObject.Find(BagResult));
		Assert.False(GameObject.Find(Bag));
	}

	[Fact]
	public void SmallPushesSetCoinsWarnOfTheMostCoinsSetTheSlotFeeAndItsButton()
	{
		// The error code in this push calls for the most-coins warning; the push is sent twice
		// below.
		string exceed = "recv XXP_LINEDASH_V2_CoinToC {\"coin\":999,\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_EXCEED_MAX_COIN + "}";
		Login(2, 100);
		// A coin push without an error sets the coins and raises no dialog.
		Play.Do("recv XXP_LINEDASH_V2_CoinToC {\"coin\":900}", "wait 0.1");
		Assert.Equal("900", Play.Text("/Lobby/_coinCount"));
		Assert.False(GameObject.Find("/YesNoDialog"));
		Play.Do(exceed, "wait 0.1");
		Assert.Equal("999", Play.Text("/Lobby/_coinCount"));
		Assert.Equal(desc.ExceedCoin, Play.Text("/YesNoDialog/message"));

		// While last week's ranking is open the warning waits until it closes.
		Play.Do("tap /YesNoDialog OnOkay", "recv XXP_LINEDASH_FriendPastRankingToC {}", exceed, "wait 0.1");
		Assert.False(GameObject.Find("/YesNoDialog"));
		Play.Do("tap /Lobby/lastranking/LastWeekRanking OkButtonClicked", "wait 0.1");
		Assert.Equal(desc.ExceedCoin, Play.Text("/YesNoDialog/message"));

		Play.Do("tap /YesNoDialog OnOkay", "recv XXP_LINEDASH_GachaInfoToC {\"chargeCoin\":30}", "tap /Lobby OnSlotMachineButtonClicked", "wait 0.1");
		// The slot machine's coin label shows the charge from the gacha info: 30 becomes "x30".
		Assert.Equal("x30", Play.Text("/Lobby/_slotmachine/_coinLabel"));

		Play.Do("recv XXP_LINEDASH_V5_GachaEnableInfoToC {\"bGachaEnable\":false}", "wait 0.1");
		// The enable push switches the slot button off, and the next one switches it back on.
		Assert.False(LobbyControl.instance.itemPurchasing._slotButton.controlIsEnabled);
		Play.Do("recv XXP_LINEDASH_V5_GachaEnableInfoToC {\"bGachaEnable\":true}", "wait 0.1");
		Assert.True(LobbyControl.instance.itemPurchasing._slotButton.controlIsEnabled);
	}
}
