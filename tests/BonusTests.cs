using System;
using System.IO;
using UnityEngine;
using Xunit;

// Before a round: the rare-item offer and the boss-wife notice; the boss-wife bonus stage; the
// guides (roulette, boss-wife help, the result's boss-wife guide).
public class BonusTests
{
	const string MainUI = "extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"cash\":15,\"hp\":3,\"remainHPSec\":100,\"coin\":1234}}";
	// The game item shop sells the director power-up (item type 5) for 6 rubies.
	const string ItemShop = "extra XXP_LINEDASH_V2_GameItemShopToC {\"saleGameItemList\":[{\"itemCode\":5,\"itemType\":5,\"price\":6}]}";
	const string RarePopup = "/Lobby/main/RareItemPopup";
	const string WifePopup = "/Lobby/main/AppearBossWifePopup";

	// Logs in, taps play and the server allows items (the item panel opens).
	static void ItemPanel()
	{
		Play.Boot(MainUI, ItemShop, "wait 3", "tap /Lobby OnPlayButtonClicked", "wait 0.5",
			"recv XXP_LINEDASH_MainPlayStartToC {\"enableGameItem\":true}", "wait 0.5");
	}

	// The server's start of a bonus stage with those items: the boss's wife has wifeHP hearts, the
	// boss boss HP, each attack (every 10 s) fills 200 of it; feverGoal clears bring special fever.
	static string BonusStarted(string items, int bossHP, int wifeHP, int feverGoal = 10)
	{
		return "recv XXP_RENVIMEX_V4_SinglePlayBonusStageStartToC {\"hp\":3,\"remainSec\":100,\"cash\":15,\"buyGameItemCodeList\":[" + items + "],"
			+ "\"lvGameInfoData\":{\"nBlockType\":5,\"nComboLimitState\":2},\"bonusStageLvGameInfoData\":{\"bossHP\":" + bossHP + ",\"bossBombGoalBlocks\":" + feverGoal + ","
			+ "\"mrsBossHP\":" + wifeHP + ",\"mrsBossAttackBlocks\":200,\"mrsBossAttackPeriod\":10,\"charmingBossAttackBlocks\":400}}";
	}

	static string BonusResult(bool complete, int cash)
	{
		return "recv XXP_LINEDASH_V3_SinglePlayBonusStageResultToC {\"isComplete\":" + (complete ? "true" : "false")
			+ ",\"myInfo\":{\"lv\":7,\"cash\":" + cash + ",\"coin\":2000,\"hp\":3}}";
	}

	// Logs in, taps play, the server allows items (the item panel opens) and offers the director
	// power-up (rare item type 1) at that price.
	static void Offered(int price)
	{
		ItemPanel();
		Play.Do("recv XXP_LINEDASH_RareItemNotiToC {\"enableRareItem\":true,\"rareItemInfo\":{\"itemCode\":5,\"itemType\":1,\"price\":" + price + "}}", "wait 0.5");
	}

	[Fact]
	public void RareItemOfferShowsPriceAndSaleMarkAndBuyingStartsTheRoundWithIt()
	{
		Offered(5);
		RareItemPopup popup = LobbyControl.instance._rareItemPopup;
		Assert.Equal("X5", Play.Text(RarePopup + "/_price"));
		Assert.True(popup._popupPowerup.activeSelf);
		Assert.False(popup._saleMarker.IsHidden());

		Play.Do("tap " + RarePopup + " OnPurchasingButtonClicked", "wait 1");
		Assert.False(popup.gameObject.activeInHierarchy);
		XXP_LINEDASH_V5_SingleRareitemPlayStartToS start = Assert.Single(Play.Sent<XXP_LINEDASH_V5_SingleRareitemPlayStartToS>());
		Assert.Equal(1u, start.rareItemType);
		Assert.Equal(new long[] { (long)RushItem.GM_PowerUp }, start.buyGameItemCodeList);
	}

	[Fact]
	public void RareItemTooDearGivesTheRubyDialogAndDecliningStartsWithoutIt()
	{
		Offered(16);
		Assert.True(LobbyControl.instance._rareItemPopup._saleMarker.IsHidden());
		Play.Do("tap " + RarePopup + " OnPurchasingButtonClicked", "wait 0.5");
		Assert.Contains(desc.NeedMoreRubies, Play.Do("show /YesNoDialog"));
		Assert.Empty(Play.Sent<XXP_LINEDASH_V5_SingleRareitemPlayStartToS>());

		// The back key closes the dialog, the offer stays; closing it starts the round without the
		// item.
		Play.Do("key escape", "tap " + RarePopup + " OnCloseButtonClicked", "wait 1");
		XXP_LINEDASH_V5_SingleRareitemPlayStartToS start = Assert.Single(Play.Sent<XXP_LINEDASH_V5_SingleRareitemPlayStartToS>());
		Assert.Empty(start.buyGameItemCodeList);
	}

	[Fact]
	public void BossWifeNoticeTheGiftsBonusStageAttacksAndIsWon()
	{
		ItemPanel();
		Play.Do("recv XXP_LINEDASH_V3_BonusStageNotiToC {\"modeType\":1}", "wait 0.5");
		Assert.True(GameObject.Find(WifePopup));
		Assert.Contains("[web] HELP : " + desc.BossWifeGuideUrl, Play.Log("tap " + WifePopup + " OnHelpButtonClicked"));

		// The boss's wife's gift is offered free; the notice gives way to it.
		Play.Do("recv XXP_LINEDASH_RareItemNotiToC {\"enableRareItem\":true,\"rareItemInfo\":{\"itemCode\":8,\"itemType\":3}}", "wait 0.5");
		Assert.False(GameObject.Find(WifePopup));
		Assert.True(LobbyControl.instance._rareItemPopup._popupBossWife.activeInHierarchy);
		Play.Do("tap " + RarePopup + " OnPurchasingButtonClicked", "wait 1");
		XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS start = Assert.Single(Play.Sent<XXP_RENVIMEX_V4_SinglePlayBonusStageStartToS>());
		Assert.Equal(new long[] { (long)ItemType.IT_SUPRISE_GIFT }, start.buyGameItemCodeList);

		Play.Do(BonusStarted("8", 700, 9, 2), "wait 4");
		BossWifeMode mode = StageControl.instance._bossWifeMode;
		Assert.Equal(Stage.GameMode.BossWife, Stage.instance.gameMode);
		Assert.True(mode.gameObject.activeInHierarchy);
		Assert.Equal(1f, mode._gaugeBossWife.Value);
		// With the gift the first period brings the gift, the second the boss's attack.
		Play.Do("wait 11");
		Assert.Equal(0f, mode._gaugeBoss.Value);
		Play.Do("wait 11");
		Assert.Equal(200f / 700f, mode._gaugeBoss.Value);

		Play.Do(Play.Move(), "wait 0.5");
		// A move clears three or more of her nine hearts.
		Assert.True(mode._gaugeBossWife.Value <= 6f / 9f);
		// The server's fever goal of two clears brings special fever on the second.
		Play.Do(Play.Move(), "wait 0.5");
		Assert.True(Scoreboard.instance.fever.IsSpecialFever());
		for (int i = 0; i < 5 && mode._gaugeBossWife.Value > 0; ++i)
			Play.Do(Play.Move(), "wait 0.5");
		Play.Do("wait 1");
		Assert.True(Assert.Single(Play.Sent<XXP_LINEDASH_V3_SinglePlayBonusStageResultToS>()).isComplete);

		Play.Do(BonusResult(true, 20), "wait 1");
		BossWifeResult result = LobbyControl.instance._bonusStageResult;
		Assert.True(result._success.activeInHierarchy);
		Assert.False(result._revivalPurchase.gameObject.activeInHierarchy);
		Play.Do("tap /popups/_bonusStageResult OnCloseButtonClicked", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Equal("2000", Play.Text("/Lobby/_coinCount"));
		Assert.Equal("20", Play.Text("/Lobby/_rubyCount"));
	}

	[Fact]
	public void BonusStageLostIsRevivedForRubiesOrSendsToTheShop()
	{
		// The notice unchecks the normal items: the play button starts without them.
		ItemPanel();
		Play.Do("tap /Lobby/main/board/ItemPurchasing/_itemButtons_0", "recv XXP_LINEDASH_V3_BonusStageNotiToC {\"modeType\":1}", "wait 0.5",
			"tap " + WifePopup + " OnBonusStagePlayButtonClicked", "wait 1");
		Assert.Empty(Assert.Single(Play.Sent<XXP_LINEDASH_V5_SinglePlayStartToS>()).buyGameItemCodeList);

		// One attack fills the boss's gauge.
		Play.Do(BonusStarted("", 200, 1000), "wait 17");
		Assert.False(Play.Sent<XXP_LINEDASH_V3_SinglePlayBonusStageResultToS>()[0].isComplete);
		Play.Do(BonusResult(false, 15), "wait 1");
		BossWifeResult result = LobbyControl.instance._bonusStageResult;
		Assert.True(result._failure.activeInHierarchy);

		Play.Do("tap /popups/_bonusStageResult OnRevivalButtonClicked", "wait 0.5");
		Assert.Equal(11, Assert.Single(Play.Sent<XXP_LINEDASH_BuyItemInShopToS>()).itemCode);
		Play.Do("recv XXP_LINEDASH_BuyItemInShopToC {\"cash\":10}", "wait 2");
		Assert.False(result.gameObject.activeSelf);
		Assert.Equal(0.5f, StageControl.instance._bossWifeMode._gaugeBoss.Value);
		Assert.True(Stage.instance.inputEnabled);
		Assert.Equal(10, LobbyControl.instance.rubies);

		Play.Do("wait 12", BonusResult(false, 0), "wait 1", "tap /popups/_bonusStageResult OnRevivalButtonClicked", "wait 0.5",
			"recv XXP_LINEDASH_BuyItemInShopToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_NOT_ENOUGH_CASH + "}", "wait 0.5");
		// The dialog is the one YesNoDialog shows.
		string dialog = "/" + YesNoDialog.instance.name;
		Assert.Contains(desc.NeedMoreRubies, Play.Do("show " + dialog));
		Play.Do("tap " + dialog + " OnOkay", "wait 1");
		Assert.Equal(LobbyState.Shop, LobbyControl.instance.state);
		Assert.False(GameObject.Find("/Game"));
	}

	[Fact]
	public void LoveModeShowsItsBackgroundOnTheRankingAndOnTheItemPanel()
	{
		Play.Boot(MainUI, "wait 3", "recv XXP_LINEDASH_V3_BonusStageNotiToC {\"modeType\":2}", "wait 0.5");
		GameObject back = LobbyControl.instance._loveModeBack;
		Assert.True(back.activeInHierarchy);
		Assert.Equal(LobbyControl.instance._states[(int)LobbyState.Main].transform, back.transform.parent);

		Play.Do("tap /Lobby OnPlayButtonClicked", "wait 0.5", "recv XXP_LINEDASH_MainPlayStartToC {\"enableGameItem\":true}", "wait 0.5");
		Assert.False(back.activeInHierarchy);
		Play.Do("recv XXP_LINEDASH_V3_BonusStageNotiToC {\"modeType\":2}", "wait 0.5");
		Assert.True(back.activeInHierarchy);
		Assert.True(LobbyControl.instance.itemPurchasing._loveMode.activeInHierarchy);
	}

	[Fact]
	public void TheFirstRouletteShowsItsGuideOnceAndTheResultOpensAndClosesTheBossWifeGuide()
	{
		// A 30 s round with the score roulette on; at its end the server sends the wheel.
		string wheel = "recv XXP_LINEDASH_V3_RouletteInfoToC {\"freeBettingNumbers\":[1,1,1,1,1,1,1,1,1],\"payBettingNumbers\":[2,2,2,2,2,2,2,2,2],\"coin\":1234,\"cash\":15}";
		Play.Boot(MainUI, "wait 3", "recv XXP_LINEDASH_V5_RouletteEnableInfoToC {\"bRouletteEnable\":true}",
			"tap /Lobby OnPlayButtonClicked", "wait 0.5", "recv XXP_LINEDASH_MainPlayStartToC {}", "wait 0.5",
			"recv XXP_LINEDASH_V5_SinglePlayStartToC {\"hp\":2,\"remainSec\":300,\"lv\":2,\"lvGameInfoData\":{\"nBlockType\":5,\"nComboLimitState\":2,\"nPlayLimitTime\":30}}",
			"wait 40", wheel, "wait 0.5");
		const string Guide = "/Game/_roulette/Roulette_Guide_2(Clone)";
		Assert.True(GameObject.Find(Guide));
		Assert.True(PlayerPrefs.HasKey("RouletteGuide2"));
		Play.Do("tap " + Guide + " OnCloseButtonClicked", "wait 0.5");
		Assert.False(GameObject.Find(Guide));
		Play.Do(wheel, "wait 0.5");
		Assert.False(GameObject.Find(Guide));

		Play.Do("tap /Game/_roulette OnCloseButtonClicked", "wait 1", "recv XXP_LINEDASH_V5_SinglePlayResultToC {\"score\":100}", "wait 2");
		GameObject guide = LobbyControl.instance._result._bosswifeGuidePopup;
		Play.Do("tap /Lobby/main/board/Result OnBossWifeButtonClicked");
		Assert.True(GameObject.Find("/Lobby/main/_bosswifeGuidePopup"));
		Play.Do("tap /Lobby/main/board/Result OnBossWifeCloseClicked");
		Assert.False(guide.activeSelf);
		Assert.Equal(LobbyControl.instance._popups, guide.transform.parent);
	}
}
