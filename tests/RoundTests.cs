/*
 * Plays whole rounds through Play: the lobby's play button, the start replies, moves found by
 * Play.Move, the end of the round's time and the server's result messages. StartRound holds the
 * common path. It logs in, taps play, gives a start reply that skips the item panel, then a
 * round-start reply with a 30-second limit. Moves and AllShots read the board, and the result
 * request is checked against the Scoreboard.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The round: from Play in the lobby over the board to its result, the score roulette, and the
// app going to the background in a round.
public class RoundTests
{
	const string Login = "extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"expRate\":42,\"cash\":15,\"hp\":3,\"remainHPSec\":100,\"coin\":1234}}";
	// Level 2 (a normal round), five colours, 30 seconds, the all-shot item bought, fired at 5 s.
	const string Started = "recv XXP_LINEDASH_V5_SinglePlayStartToC {\"hp\":2,\"remainSec\":300,\"lv\":2,\"bestScore\":5000,\"playCount\":4,\"buyGameItemCodeList\":[3],\"itemExposeTimeData\":[5],\"lvGameInfoData\":{\"nBlockType\":5,\"nComboLimitState\":2,\"nPlayLimitTime\":30}}";
	/// <summary>
	/// With items disabled the item panel is skipped and play goes straight on to the round-start
	/// request.
	/// </summary>
	const string NoItems = "recv XXP_LINEDASH_MainPlayStartToC {\"enableGameItem\":false}";

	// Logs in, gives the lines (messages before the round), starts a round without the item panel
	// and waits until it runs.
	static void StartRound(params string[] before)
	{
		Play.Boot(Login, "wait 3");
		Play.Do(before);
		// The half-second waits let each request go out before its reply is given; the last three
		// seconds let the round begin.
		Play.Do("tap /Lobby OnPlayButtonClicked", "wait 0.5", NoItems, "wait 0.5", Started, "wait 3");
	}

	static void Moves(int count)
	{
		// Each move is the first one on the board that lines up three, so every move scores.
		for (int i = 0; i < count; ++i)
			Play.Do(Play.Move(), "wait 0.3");
	}

	static int AllShots()
	{
		int count = 0;
		// Counts the jewels whose all-shot has been launched; the bought item is expected to fire
		// exactly one.
		foreach (Jewel j in Jewel.board)
			if (j && j.allShotLunched)
				++count;
		return count;
	}

	[Fact]
	public void PlaysARoundFromTheLobbyToItsEnd()
	{
		Play.Boot(Login, "wait 3", "tap /Lobby OnPlayButtonClicked", "wait 0.5",
			"recv XXP_LINEDASH_MainPlayStartToC {\"enableGameItem\":true}", "wait 0.5");
		Assert.Single(Play.Sent<XXP_LINEDASH_MainPlayStartToS>());
		Assert.True(LobbyControl.instance.itemPurchasing.gameObject.activeInHierarchy);

		// The third item button selects the all-shot item, and the start request's list then holds
		// only its code.
		Play.Do("tap /Lobby/main/board/ItemPurchasing/_itemButtons_2", "tap /Lobby OnPlayButtonClicked", "wait 0.5");
		Assert.Equal(new List<long> { (long)ItemType.IT_ALL_SHOT }, Play.Sent<XXP_LINEDASH_V5_SinglePlayStartToS>()[0].buyGameItemCodeList);

		Play.Do(Started, "wait 4");
		Assert.True(GameObject.Find("/Game").activeInHierarchy);
		Assert.Equal(2, LobbyControl.instance._hearts.count);
		Assert.Equal(5, Stage.instance._maxCategory);
		int time = int.Parse(Play.Text("/Game/_timer/_time"));
		Assert.Equal(0, AllShots());
		Play.Do("wait 5");	// past the item's time
		// Over a five-second wait the timer label drops by exactly 5, so it counts whole seconds.
		Assert.Equal(time - 5, int.Parse(Play.Text("/Game/_timer/_time")));
		// Five seconds is the item's time from the start reply, so one all-shot has appeared by
		// now.
		Assert.Equal(1, AllShots());

		Moves(10);
		Assert.True(Scoreboard.instance.score > 0);
		// Each of the ten moves lines up at least three, so at least 10 × 3 = 30 blocks are
		// removed.
		Assert.True(Scoreboard.instance.removeBlockCnt >= 30);
		Assert.Equal(Scoreboard.instance.combo + "c", Play.Text("/Scoreboard/_combolabel"));
		Assert.True(Scoreboard.instance.fever.IsFever());
		Assert.Empty(Play.Sent<XXP_LINEDASH_V5_SinglePlayResultToS>());

		// The round's limit is 30 seconds, and only after it ends is the result sent. It carries
		// play count 4 from the start reply, plus the score, highest combo and removed blocks from
		// the Scoreboard.
		Play.Do("wait 30");
		XXP_LINEDASH_V5_SinglePlayResultToS result = Play.Sent<XXP_LINEDASH_V5_SinglePlayResultToS>()[0];
		Assert.Equal((uint)Scoreboard.instance.score, result.score);
		Assert.Equal(100u, result.playMode);
		Assert.Equal(4u, result.playCount);
		Assert.Equal(Scoreboard.instance.maxCombo, result.extraData["maxCombo"]);
		Assert.Equal(Scoreboard.instance.removeBlockCnt, result.extraData["RemoveBlocks"]);
	}

	[Fact]
	public void WithNoHeartsPlayOpensTheHeartRefill()
	{
		// The same login with zero hearts.
		Play.Boot(Login.Replace("\"hp\":3", "\"hp\":0"), "wait 3", "tap /Lobby OnPlayButtonClicked", "wait 0.5", NoItems, "wait 0.5");

		Assert.True(LobbyControl.instance._heartRefill.gameObject.activeInHierarchy);
		// The play tap opens the refill, and no round-start request is sent.
		Assert.Empty(Play.Sent<XXP_LINEDASH_V5_SinglePlayStartToS>());
	}

	[Fact]
	public void TheResultShowsAndItsPopupsFollowInTurn()
	{
		StartRound();
		// After 35 seconds the round is over; the replies give the result, a new record, a
		// level-up and a ranking change.
		Play.Do("wait 35",
			"recv XXP_LINEDASH_V5_SinglePlayResultToC {\"bestScore\":39140,\"score\":39140,\"bonusScore\":1957,\"bonusScoreRate\":5,\"fairyScore\":300,\"rewardExp\":12,\"rewardCoin\":150,\"doRestart\":true,\"myInfo\":{\"lv\":8,\"expRate\":3,\"cash\":15,\"hp\":2,\"remainHPSec\":280,\"coin\":1384}}",
			"recv XXP_LINEDASH_SinglePlayNewRecordResultToC {\"bestScore\":39140}",
			"recv XXP_LINEDASH_V4_SinglePlayLvUpResultToC {\"lv\":8,\"lvUpRewardAmount\":500}",
			"recv XXP_LINEDASH_SinglePlayRankingResultToC {\"nick\":\"me\",\"rank\":2,\"score\":39140,\"otherUserNick\":\"you\",\"otherUserRank\":3,\"otherUserScore\":30000}",
			"wait 2");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Equal("39,140", Play.Text("/Lobby/main/board/Result/_bestScore"));
		Assert.Equal("1,957(+5.0%)", Play.Text("/Lobby/main/board/Result/_levelBonus"));
		Assert.Equal("39,140", Play.Text("/Lobby/main/board/Result/_myScore"));
		Assert.Equal("12", Play.Text("/Lobby/main/board/Result/_starCount"));
		Assert.Equal("150", Play.Text("/Lobby/main/board/Result/_coinCount"));
		Assert.Equal("300", Play.Text("/Lobby/main/board/Result/_beanScore"));
		Assert.Equal("0combo", Play.Text("/Lobby/main/board/Result/_maxCombo"));
		// The total adds the score, the level bonus and the bean score: 39,140 + 1,957 + 300 =
		// 41,397. Max combo is 0 because no moves were made.
		Assert.Equal("41,397", Play.Text("/Lobby/main/board/Result/_totalScore"));
		// An event that comes while the result shows waits until its reports are closed.
		Play.Do("recv XXP_LINEDASH_AchivementInfoListToC {\"achivementList\":[{\"strEventID\":\"EV1\",\"strUrl\":\"http://example.com/ev1\",\"strMsgEN\":\"Hearts for you\"}]}", "wait 1");
		Assert.DoesNotContain("Hearts for you", Play.Do("show"));

		// Each close brings up the next report in turn: new record, level-up, then ranking.
		Play.Do("tap /Lobby/main/board/Result OnCloseButtonClicked");
		Assert.Equal("39,140", Play.Text("/Lobby/main/NewRecord/_score"));
		Play.Do("tap /Lobby/main/NewRecord OnCloseButtonClicked");
		Assert.Equal("8", Play.Text("/Lobby/main/Levelup/_level"));
		Play.Do("tap /Lobby/main/Levelup OnCloseButtonClicked");
		Assert.Equal("2", Play.Text("/Lobby/main/RankingUp/_myRank"));
		Play.Do("tap /Lobby/main/RankingUp OnCloseButtonClicked", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Null(GameObject.Find("/Lobby/main/RankingUp"));
		Assert.False(LobbyControl.instance._result.gameObject.activeSelf);
		// The event popup shows only after the last report has closed, and its OK sends the reward
		// request with the event id.
		Assert.Contains("/Lobby/main/board/EventPopup/_message_0: Hearts for you", Play.Do("show"));
		Play.Do("tap /Lobby/main/board/EventPopup OnOKButtonClicked", "wait 1");
		Assert.Equal("EV1", Assert.Single(Play.Sent<XXP_LINEDASH_AchivementRewardToS>()).strEventID);
	}

	[Fact]
	public void RestartFromTheResultStartsAnotherRound()
	{
		StartRound();
		// The restart tap sends a second play-start request and, after the no-items reply, a
		// second round-start request.
		Play.Do("wait 35", "recv XXP_LINEDASH_V5_SinglePlayResultToC {\"score\":0,\"doRestart\":true,\"myInfo\":{\"lv\":7,\"hp\":2,\"remainHPSec\":280}}", "wait 2",
			"tap /Lobby/main/board/Result OnRestartButtonClicked", "wait 0.5", NoItems, "wait 0.5");
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_MainPlayStartToS>().Count);
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V5_SinglePlayStartToS>().Count);

		Play.Do(Started.Replace("\"hp\":2", "\"hp\":1"), "wait 4");
		Assert.True(GameObject.Find("/Game").activeInHierarchy);
		Assert.False(LobbyControl.instance._result.gameObject.activeSelf);
		Assert.Equal(1, LobbyControl.instance._hearts.count);
		// One heart is left after the reply, and the new round's time has started running below
		// its 30 seconds.
		Assert.True(StageControl.instance.remains < 30);
	}

	const string RouletteOn = "recv XXP_LINEDASH_V5_RouletteEnableInfoToC {\"bRouletteEnable\":true}";
	const string Prices = "recv XXP_LINEDASH_V3_RouletteDiscountInfoToC {\"bettingCash\":3,\"bettingCoin\":100,\"discountBettingCash\":2,\"discountBettingCoin\":80}";
	/// <summary>
	/// The wheel has nine free and nine paid multipliers; a spin reply picks one by index.
	/// </summary>
	const string Wheel = "recv XXP_LINEDASH_V3_RouletteInfoToC {\"freeBettingNumbers\":[1,1.5,2,1,3,1,1.5,1,2],\"payBettingNumbers\":[2,3,5,2,10,2,3,2,5],\"coin\":1234,\"cash\":15}";

	[Fact]
	public void TheScoreRouletteMultipliesTheRoundsScore()
	{
		StartRound(RouletteOn, Prices);
		Moves(5);
		Play.Do("wait 35");
		int score = Scoreboard.instance.score;
		// With the roulette enabled, the end of the round asks for the wheel and holds back the
		// result request.
		Assert.NotEmpty(Play.Sent<XXP_LINEDASH_V3_RouletteInfoToS>());
		Assert.Empty(Play.Sent<XXP_LINEDASH_V5_SinglePlayResultToS>());

		Play.Do(Wheel, "tap /Game/_roulette/Roulette_Guide_2(Clone) OnCloseButtonClicked", "wait 1");
		// Board label 1 shows free multiplier index 1 (1.5) as "*1.5", and the score line shows
		// the score times an unknown factor.
		Assert.Equal("*1.5", Play.Text("/Game/_roulette/_rouletteBoardNumber_1"));
		Assert.Equal(score.ToString("N0") + "*?", Play.Text("/Game/_roulette/_myScore"));

		// The free spin lands on index 2, multiplier 2, so the result is twice the score.
		Play.Do("tap /Game/_roulette OnFreeButtonClicked", "recv XXP_LINEDASH_V3_RouletteSpinningToC {\"resultNumberIndex\":2,\"coin\":1234,\"cash\":15}", "wait 10");
		Assert.Equal("=" + (score * 2).ToString("N0"), Play.Text("/Game/_roulette/_resultScore"));
		// The coin retry is charged the discounted coin price: the reply's 1154 coins are 80 below
		// 1234.
		Play.Do("tap /Game/_roulette OnRetryCoinButtonClicked", "tap /Game/_roulette OnCoinButtonClicked",
			"recv XXP_LINEDASH_V3_RouletteSpinningToC {\"resultNumberIndex\":4,\"coin\":1154,\"cash\":15}", "wait 10");
		Assert.Equal("=" + (score * 6).ToString("N0"), Play.Text("/Game/_roulette/_resultScore"));
		List<XXP_LINEDASH_V3_RouletteSpinningToS> spins = Play.Sent<XXP_LINEDASH_V3_RouletteSpinningToS>();
		// Spin requests mark the free spin with charge type 0 and the coin spin with 2.
		Assert.Equal(new byte[] { 0, 2 }, new byte[] { spins[0].chargeType, spins[1].chargeType });

		Play.Do("tap /Game/_roulette OnCloseButtonClicked", "wait 0.5");
		XXP_LINEDASH_V5_SinglePlayResultToS result = Play.Sent<XXP_LINEDASH_V5_SinglePlayResultToS>()[0];
		Assert.Equal((uint)score, result.score);
		// The result keeps the plain score and reports the bonus as the final result less the
		// score: score × 6 − score = score × 5.
		Assert.Equal(score * 5, result.extraData["RouletteBonusScore"]);
	}

	[Fact]
	public void ACoinSpinWithoutTheCoinsShowsTheDialog()
	{
		StartRound(RouletteOn, Prices);
		// The free spin leaves 50 coins, below both coin prices (100, or 80 discounted). The coin
		// retry then shows the need-more-coins dialog and sends no second spin.
		Play.Do("wait 35", Wheel, "tap /Game/_roulette/Roulette_Guide_2(Clone) OnCloseButtonClicked",
			"tap /Game/_roulette OnFreeButtonClicked", "recv XXP_LINEDASH_V3_RouletteSpinningToC {\"resultNumberIndex\":0,\"coin\":50,\"cash\":15}", "wait 10",
			"tap /Game/_roulette OnRetryCoinButtonClicked");

		Assert.Contains(desc.NeedMoreCoinForRoulette, Play.Do("show"));
		Assert.Single(Play.Sent<XXP_LINEDASH_V3_RouletteSpinningToS>());
	}

	[Fact]
	public void PauseStopsTheRoundResumeGoesOnAndQuitReturnsToTheLobby()
	{
		StartRound();
		float remains = StageControl.instance.remains;
		int heart = Scoreboard.instance.remainingForHeart;
		// A 30.5-second pause mutes sound, stops input and freezes the round's time. The countdown
		// to the next heart keeps running, and with the following second it has dropped by 31.
		Play.Do("pause 30.5");
		Assert.True(GameObject.Find("/Game/_pause").activeSelf);
		Assert.False(Stage.instance.inputEnabled);
		Assert.True(Speaker.instance.Mute);
		Play.Do("wait 1");
		Assert.Equal(remains, StageControl.instance.remains);
		Assert.Equal(heart - 31, Scoreboard.instance.remainingForHeart);

		Play.Do("tap /Game Resume", "wait 1");
		Assert.True(Stage.instance.inputEnabled);
		Assert.False(Speaker.instance.Mute);
		// After resume the round's time runs again.
		Assert.True(StageControl.instance.remains < remains);

		Play.Do("pause 1", "tap /Game Quit", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Null(GameObject.Find("/Game"));
		// Quit returns to the main lobby, and by then the friend ranking has been asked for twice.
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>().Count);
	}

	[Fact]
	public void ALongPauseReturnsToTheTitle()
	{
		StartRound();
		// A pause of 600.5 seconds ends at the title rather than back in the round.
		Play.Do("pause 600.5", "wait 1");

		Assert.Equal(LobbyState.Title, LobbyControl.instance.state);
		Assert.Null(GameObject.Find("/Game"));
	}
}
