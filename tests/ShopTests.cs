using UnityEngine;
using Xunit;

// The shop (hearts for rubies, rubies by purchase and its delivery), the slot machine, the profile
// and its fairies.
public class ShopTests
{
	const string MyInfo = "extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"cash\":15,\"hp\":3,\"remainHPSec\":100,\"coin\":1234}}";

	[Fact]
	public void BuysHeartsForRubies()
	{
		Play.Boot(MyInfo,
			"extra XXP_LINEDASH_HPShopToC {\"saleHPItemList\":[{\"itemCode\":501,\"count\":5,\"price_cash\":3}]}",
			"wait 3",
			"tap /Lobby OnHeartPlusButtonClicked",
			"tap /Lobby/shop/_heartItem OnBuyButtonClicked");

		Assert.Equal(LobbyState.Shop, LobbyControl.instance.state);
		// The item shows its ruby cost, 3, from the sale list.
		Assert.Equal("3", Play.Text("/Lobby/shop/_heartItem/_price"));
		Assert.Equal("Exchange for X5 rubies?", Play.Text("/YesNoDialog/message"));
		// The buy tap only asks; no request goes out before OK.
		Assert.Empty(Play.Sent<XXP_LINEDASH_BuyHPItemInShopToS>());

		Play.Do("tap /YesNoDialog OnOkay",
			"recv XXP_LINEDASH_BuyHPItemInShopToC {\"hp\":8,\"cash\":12,\"buyCount\":5}",
			"wait 1");

		Assert.Equal(501, Play.Sent<XXP_LINEDASH_BuyHPItemInShopToS>()[0].itemCode);
		// The reply sets 8 hearts and 12 rubies, three below the 15 of login.
		Assert.Equal(8, LobbyControl.instance._hearts.count);
		Assert.Equal("12", Play.Text("/Lobby/_rubyCount"));
		Assert.Equal(desc.HeartPurchasingNotice, Play.Text("/YesNoDialog/message"));

		// Short of rubies: the notice sends the player to the ruby tab.
		Play.Do("recv XXP_LINEDASH_BuyHPItemInShopToC {\"errCode\":131087,\"hp\":8,\"cash\":1}");
		Assert.Equal(desc.NeedMoreRubies, Play.Text("/YesNoDialog/message"));
		Play.Do("tap /YesNoDialog OnOkay");
		// Confirming the notice leaves the heart item hidden, as the ruby tab takes its place.
		Assert.False(LobbyControl.instance._shop._heartItem.gameObject.activeSelf);

		// Over the cap, the code refuses before anything is sent.
		Play.Do("recv XXP_LINEDASH_BuyHPItemInShopToC {\"hp\":1000,\"cash\":100}",
			"tap /Lobby OnHeartPlusButtonClicked",
			"tap /Lobby/shop/_heartItem OnBuyButtonClicked");
		Assert.Equal(desc.WarningExceedHearts, Play.Text("/YesNoDialog/message"));
		Play.Do("tap /YesNoDialog OnOkay", "wait 1");
		// There is still only one buy request, because the over-cap attempt never reached the
		// server.
		Assert.Single(Play.Sent<XXP_LINEDASH_BuyHPItemInShopToS>());
	}

	[Fact]
	public void BuysRubiesOnlyWhenBillingPays()
	{
		Play.Boot(MyInfo,
			"extra XXP_LINEDASH_V5_CashShopToC {\"saleCashItemList\":[{\"itemCode\":701,\"productID\":\"ruby10\",\"count\":10,\"bonusCount\":1,\"cashBackBonusCount\":2,\"bonusCoin\":100,\"priceUSD\":4.99}]}",
			"wait 3",
			"tap /Lobby OnRubyPlusButtonClicked");
		string item = "/Lobby/shop/_shopList/Mover/_candyItem(Clone)";

		Assert.Equal(1, LobbyControl.instance._shop._shopList.Count);
		// The bonus label adds bonusCount and cashBackBonusCount, 1 + 2 = "+3", and the price
		// shows priceUSD after a dollar sign.
		Assert.Equal("10", Play.Text(item + "/_quantity"));
		Assert.Equal("+3", Play.Text(item + "/_bonusRuby"));
		Assert.Equal("$4.99", Play.Text(item + "/_price"));

		// Billing answers unpaid: the saved product is cleared and nothing is delivered.
		Play.Do("tap " + item + " OnBuyButtonClicked", "tap /YesNoDialog OnOkay");
		// The product id is saved when billing starts, before any answer has come.
		Assert.Equal("ruby10", Scoreboard.instance.savePurchaseLauncedProductID);
		Play.Do("wait 1");
		Assert.Equal(Caramel.Error.PurchaseFailed, Caramel.instance.error);
		// After the unpaid answer the saved id is empty, and no delivery request has gone out.
		Assert.Equal("", Scoreboard.instance.savePurchaseLauncedProductID);
		Assert.Empty(Play.Sent<XXP_LINEDASH_V6_BuyCashItemInShopToS>());

		ServerStandIn.Pay("ruby10");
		Play.Do("wait 1");
		Assert.Equal(701, Play.Sent<XXP_LINEDASH_V6_BuyCashItemInShopToS>()[0].itemCode);

		Play.Do("recv XXP_LINEDASH_V6_BuyCashItemInShopToC {\"cash\":28,\"buyCount\":13}");
		// Rubies become 28: the 15 of login plus the 13 bought, which are 10 and a bonus of 3.
		Assert.Equal("28", Play.Text("/Lobby/_rubyCount"));
		Assert.Equal(desc.RubyPurchasingNotice, Play.Text("/YesNoDialog/message"));
	}

	[Fact]
	public void UndeliveredPurchaseIsRetriedOnceThenAsked()
	{
		Play.Boot(MyInfo, "wait 3", "error PurchaseUndelivered", "wait 1.5");

		// The retry delivered (the library's error is cleared) without asking.
		Assert.Equal(Caramel.Error.None, Caramel.instance.error);
		// The first undelivered error is retried without a question: the error is cleared and no
		// dialog shows.
		Assert.False(YesNoDialog.instance.gameObject.activeSelf);

		Play.Do("error PurchaseUndelivered");
		// A second error of the same kind asks the player instead, and OK clears the error.
		Assert.Equal(desc.PurchaseUndelivered, Play.Text("/YesNoDialog/message"));
		Play.Do("tap /YesNoDialog OnOkay");
		Assert.Equal(Caramel.Error.None, Caramel.instance.error);
	}

	[Fact]
	public void SlotMachineSpinsToTheReward()
	{
		Play.Boot(MyInfo, "wait 3",
			"recv XXP_LINEDASH_GachaInfoToC {\"chargeCoin\":30}",
			"tap /Lobby OnSlotMachineButtonClicked",
			"tap /Lobby/_slotmachine OnSpinButtonClicked",
			"tap /Lobby/_slotmachine OnSpinButtonClicked",
			"wait 0.5");
		SlotMachine slot = LobbyControl.instance._slotmachine;

		Assert.Equal(LobbyState.DailyBonus, LobbyControl.instance.state);
		Assert.Equal("x30", Play.Text("/Lobby/_slotmachine/_coinLabel"));
		// Two spin taps send only one gacha request.
		Assert.Single(Play.Sent<XXP_LINEDASH_GachaToS>());

		// GT_V2_COIN_50: three of symbol 5.
		Play.Do("recv XXP_LINEDASH_V2_GachaToC {\"rewardType\":6,\"amount\":50,\"cash\":16,\"coin\":1204}");
		// The reply starts the reels and sets the coins at once: 1234 − 30 = 1204, with 16 rubies.
		Assert.True(slot.spinning);
		Assert.Equal("1204", Play.Text("/Lobby/_slotmachine/_coin"));
		Assert.Equal("16", Play.Text("/Lobby/_rubyCount"));

		Play.Do("wait 5");
		// After five seconds every column stops with its last symbol at animation index 5, and the
		// popup shows the amount as "*50".
		Assert.False(slot.spinning);
		foreach (SlotMachine.Column column in slot._columns)
			Assert.Equal(5, column.Last.Value.CurAnimIndex);
		Assert.Equal("*50", Play.Text("/Lobby/_slotmachine/_resultPopup/_plusCount"));

		Play.Do("recv XXP_LINEDASH_V2_GachaToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_COIN + "}");
		// Error replies map to their dialogs: too few coins, or a full inventory.
		Assert.Equal(desc.NeedMoreCoin, Play.Text("/YesNoDialog/message"));
		Play.Do("recv XXP_LINEDASH_V2_GachaToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_EXCEED_MAX_ITEMCOUNT + "}");
		Assert.Equal(desc.FullOfInventoryInLuckyBox, Play.Text("/YesNoDialog/message"));

		Play.Do("tap /Lobby/_slotmachine OnInfoButtonClicked");
		Assert.True(GameObject.Find("/Lobby/_slotmachine/GachaInfoPopup").activeInHierarchy);
		Play.Do("tap /Lobby/_slotmachine/GachaInfoPopup OnCloseButtonClicked");
		// The info popup is destroyed on close, not just hidden.
		Assert.Null(GameObject.Find("/Lobby/_slotmachine/GachaInfoPopup"));
	}

	/// <summary>
	/// The sale time of 3725 s is 1 h 2 min 5 s, shown as "1h 2m left"; after a 60-second wait it
	/// reads "1h 1m left". Only fairy 100 is marked purchasable.
	/// </summary>
	const string Profile = "recv XXP_LINEDASH_V6_MyProfileToC {\"nick\":\"Mina\",\"bestScore\":123456,\"photoURL\":\"\","
		+ "\"fairyInfo\":{\"equipFairyId\":1,\"ownMaxFairyId\":2,\"bonusBlockPoint\":30,\"upgradeCost\":500,\"upgradeFairyId\":3,\"upgradeBlockPoint\":5},"
		+ "\"cashFairyInfo\":{\"isOpen\":true,\"remainSaleSec\":3725,\"blockPoint\":20,\"price\":30,\"cashFairyList\":["
		+ "{\"fairyId\":100,\"isPurchasable\":true},{\"fairyId\":101,\"isReserved\":true},{\"fairyId\":102},{\"fairyId\":103}]}}";

	static FairyDeck Deck(int fairyId)
	{
		// Goes through every fairy card under the profile's list and returns the one with this id,
		// or null when none matches.
		foreach (FairyDeck deck in LobbyControl.instance._profilePopup._fairyList.GetComponentsInChildren<FairyDeck>())
		{
			if (deck.fairyID == fairyId)
				return deck;
		}
		return null;
	}

	[Fact]
	public void ProfileUpgradesBuysAndEquipsFairies()
	{
		Play.Boot(MyInfo, "wait 3", "tap /Lobby OnMiniBeanButtonClicked", "wait 1");
		// The profile button sends the profile request, and the reply then fills the popup.
		Assert.Single(Play.Sent<XXP_RENVIMEX_V6_MyProfileToS>());

		Play.Do(Profile, "wait 1");
		ProfilePopup profile = LobbyControl.instance._profilePopup;
		Assert.Equal(LobbyState.Profile, LobbyControl.instance.state);
		Assert.Equal("Mina", profile._nickname.Text);
		Assert.Equal("123,456", Play.Text("/Lobby/profile/_bestScore"));
		Assert.Equal("15", Play.Text("/Lobby/profile/_rubyCount"));
		Assert.Equal("1234", Play.Text("/Lobby/profile/_coinCount"));
		Assert.Equal("1h 2m left", Play.Text("/Lobby/profile/_limitedSaleGauid"));
		Play.Do("wait 60");
		Assert.Equal("1h 1m left", Play.Text("/Lobby/profile/_limitedSaleGauid"));

		// Upgrade: only the deck the server names can be tapped; short of coins goes to the shop.
		Deck(4)._fairyLock.Tap();
		// The deck 4 tap comes first and sends nothing. The request that does go out names fairy
		// 3, the server's upgradeFairyId.
		Deck(3)._fairyLock.Tap();
		Play.Do("wait 1");
		Assert.Equal(3, Play.Sent<XXP_RENVIMEX_V5_UpgradeFairyToS>()[0].fairyId);
		Play.Do("recv XXP_RENVIMEX_V5_UpgradeFairyToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_COIN + "}", "tap /YesNoDialog OnOkay");
		// Confirming a too-few-coins reply leaves the profile for the shop.
		Assert.Equal(LobbyState.Shop, LobbyControl.instance.state);

		Play.Do("tap /Lobby OnMiniBeanButtonClicked", Profile, "wait 1");
		Deck(3)._fairyLock.Tap();
		// The upgrade costs 500, so coins go from 1234 to 734; the new fairy info makes fairy 4
		// the next upgrade and gives fairy 3 an equip button.
		Play.Do("wait 1", "recv XXP_RENVIMEX_V5_UpgradeFairyToC {\"coin\":734,\"fairyInfo\":{\"equipFairyId\":1,\"ownMaxFairyId\":3,\"upgradeFairyId\":4,\"upgradeCost\":900}}", "wait 3");
		Assert.Equal("734", Play.Text("/Lobby/profile/_coinCount"));
		Assert.True(profile._upgradePopup.gameObject.activeInHierarchy);
		Assert.True(Deck(3)._equipBtn.gameObject.activeSelf);
		// Two upgrade requests in all, so the tap on deck 4 never sent one.
		Assert.Equal(2, Play.Sent<XXP_RENVIMEX_V5_UpgradeFairyToS>().Count);

		// A limited fairy: asked first, then bought for rubies.
		Deck(100)._fairyLock.Tap();
		Assert.Empty(Play.Sent<XXP_RENVIMEX_V5_BuyFairyInShopToS>());
		// The lock tap opens the purchase popup with the sale price 30 and sends nothing until the
		// purchase button.
		Assert.Equal("X30", Play.Text("/Lobby/profile/_purchasePopup/_price"));
		Play.Do("tap /Lobby/profile/_purchasePopup OnPurchaseButtonClicked", "wait 1");
		Assert.Equal(100u, Play.Sent<XXP_RENVIMEX_V5_BuyFairyInShopToS>()[0].fairyId);
		Play.Do("recv XXP_LINEDASH_V5_BuyFairyInShopToC {\"cash\":5,\"buyFairyId\":100}", "wait 3");
		Assert.Equal("5", Play.Text("/Lobby/profile/_rubyCount"));
		// The bought fairy gets an equip button.
		Assert.True(Deck(100)._equipBtn.gameObject.activeSelf);

		// Equip: sent when the fairy's select animation ends; the reply marks it.
		Deck(100)._equipBtn.Tap();
		Play.Do("wait 1");
		Assert.Equal(100u, Play.Sent<XXP_RENVIMEX_V5_EquipFairyToS>()[0].fairyId);
		Play.Do("recv XXP_RENVIMEX_V5_EquipFairyToC {\"equipFairyId\":100}");
		// The reply disables the equipped fairy's button and enables the one for fairy 1, the
		// fairy equipped until now.
		Assert.False(Deck(100)._equipBtn.controlIsEnabled);
		Assert.True(Deck(1)._equipBtn.controlIsEnabled);

		Play.Do("tap /Lobby OnCloseProfileButtonClicked", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		// Closing the profile returns to the main lobby, which asks for the friend ranking a
		// second time.
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>().Count);
	}
}
