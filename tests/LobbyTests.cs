/*
 * Checks lobby features that are not about friends, and the handling of connection errors. Each
 * test boots the game through the `Play` runner, feeds `extra`, `recv`, `error` and other script
 * lines, and then reads the UI, the log, sent packets or singletons such as `LobbyControl`,
 * `Speaker` and `Logger`. Some tests call `Start.Boot` a second time to check that settings and
 * notice choices survive into the next start. `LoggingIn` stops partway through login so that
 * connection errors can hit the login step itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The lobby's notices, event popups, sticker mission, settings and language, file logging, and the
// connection errors that lead back to the title.
public class LobbyTests
{
	/// <summary>
	/// Unlike the friends tests' login, this state has no hp field.
	/// </summary>
	const string MainUI = "extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"cash\":15,\"coin\":1234}}";
	/// <summary>
	/// A ranking with only the player (user 1), so the player's own row is the one on the board.
	/// </summary>
	const string Ranking = "recv XXP_LINEDASH_V6_FriendRankingToC {\"friendRankingList\":[{\"rank\":1,\"userNo\":1,\"nick\":\"me\",\"lv\":7}],\"remainInitSec\":1000}";

	// A new start, frames run until the game is logging in (the sign-in still on its way), then the
	// commands.
	static void LoggingIn(params string[] lines)
	{
		Play.Boot();
		// Polls at most 600 steps of 0.01 seconds, about 6 seconds of game time. It stops early
		// once the lobby exists and the login state is `Trying`. If that state never comes, the
		// lines still run after the last step.
		for (int i = 0; i < 600 && !(LobbyControl.instance && LobbyControl.instance.loginState == LoginState.Trying); ++i)
			Play.Do("wait 0.01");
		Play.Do(lines);
	}

	[Fact]
	public void NoticesShowInTurnOneTimeOnlyOnceAndHiddenForTheDay()
	{
		Play.Boot(MainUI);
		Directory.CreateDirectory(Host.dataFolder);
		string image = Path.Combine(Host.dataFolder, "notice.png");
		// Only these few bytes are written. The test checks that the notice shows in turn, not
		// what the image looks like.
		File.WriteAllBytes(image, new byte[] { 0x89, 0x50, 0x4e, 0x47 });
		string notices = "extra XXP_LINEDASH_V3_NoticeListToC {\"noticeList\":["
			+ "{\"llNoticeSeq\":11,\"nNoticeType\":4096,\"isAlways\":false,\"strTitle\":\"T1\",\"strContent\":\"Hello notice\",\"strUrl\":\"\"},"
			+ "{\"llNoticeSeq\":12,\"nNoticeType\":8192,\"isAlways\":true,\"strTitle\":\"T2\",\"strContent\":\"" + new Uri(image).AbsoluteUri + "\",\"strUrl\":\"http://example.com/page\"}]}";
		// The notices come with the login, but the ranking's arrival is what lets the popup show.
		Play.Do(notices, "wait 3", Ranking, "wait 1");
		NoticePopup popup = LobbyControl.instance._noticePopup;

		// The one-time notice (sequence 11) shows first.
		Assert.Contains("_message: Hello notice", Play.Do("show /Lobby/main"));
		Play.Do("tap /Lobby/main/NoticePopup OnCloseButtonClicked", "wait 1");
		// Closing the first notice leaves the popup open with one notice in its list.
		Assert.True(popup.gameObject.activeInHierarchy);
		Assert.Equal(1, popup._scrollList.Count);
		Assert.DoesNotContain("Hello notice", Play.Do("show /Lobby/main"));
		// Details open the notice's URL, which is logged with its title.
		Assert.Contains("[web] T2 : http://example.com/page", Play.Log("tap /Lobby/main/NoticePopup OnDetailButtonClicked"));
		// The expose radio hides the notice for the day. Closing then shuts the popup, since no
		// notices are left.
		Play.Do("tap /Lobby/main/NoticePopup OnExposeRadioClicked", "tap /Lobby/main/NoticePopup OnCloseButtonClicked");
		Assert.False(popup.gameObject.activeInHierarchy);

		// The next start, the same day: the one-time notice was seen, the other hidden for today.
		Start.Boot();
		// Same state, new start: nothing shows, because notice 11 was already seen and notice 12
		// is hidden for the day.
		Play.Do(MainUI, notices, "wait 3", Ranking, "wait 1");
		Assert.False(LobbyControl.instance._noticePopup.gameObject.activeInHierarchy);
	}

	[Fact]
	public void EventPopupsShowTheirTextsGiveTheRewardAndReportTheVisit()
	{
		Play.Boot(MainUI,
			"extra XXP_LINEDASH_AchivementInfoListToC {\"achivementList\":["
			+ "{\"strEventID\":\"EV1\",\"nRewardType\":1,\"nRewardAmount\":20,\"strUrl\":\"http://example.com/ev1\",\"strMsgEN\":\"Rubies for you\",\"strMsgJP\":\"JP1\"},"
			+ "{\"strEventID\":\"EV2\",\"nRewardType\":3,\"nRewardAmount\":5000,\"strUrl\":\"\",\"strMsgEN\":\"Coins for you\",\"strMsgJP\":\"JP2\"}]}",
			"wait 3",
			"recv XXP_LINEDASH_AchivementInfoListToC {\"achivementList\":[{\"strEventID\":\"EV3\",\"nRewardType\":2,\"nRewardAmount\":5,\"strMsgEN\":\"Hearts for you\"}]}",
			"wait 1");

		// The two notices from login and the one received later become three popups, in arrival
		// order.
		Assert.Equal(
			"/Lobby/main/board/EventPopup[0]/_message_0: Rubies for you\n/Lobby/main/board/EventPopup[1]/_message_0: Coins for you\n/Lobby/main/board/EventPopup[2]/_message_0: Hearts for you",
			Play.Do("show /Lobby/main/board").TrimEnd());
		// The shown counts equal the reward amounts, not 15 + 20 rubies or 1234 + 5000 coins.
		Assert.Equal("20", Play.Text("/Lobby/_rubyCount"));
		Assert.Equal("5000", Play.Text("/Lobby/_coinCount"));
		Assert.Equal(5, LobbyControl.instance._hearts.count);

		// OK on the first popup opens its URL, sends the visit report for EV1 only, and removes
		// that popup.
		Assert.Contains("[web] EVENT : http://example.com/ev1", Play.Log("tap /Lobby/main/board/EventPopup OnOKButtonClicked", "wait 1"));
		Assert.Equal("EV1", Assert.Single(Play.Sent<XXP_LINEDASH_AchivementRewardToS>()).strEventID);
		Assert.DoesNotContain("Rubies for you", Play.Do("show /Lobby/main/board"));
	}

	[Fact]
	public void StickerMissionOpensFromTheOwnRowGivesItsRewardAndSticker()
	{
		// The open-mission message puts a mission button on the player's own ranking row.
		Play.Boot(MainUI, "extra XXP_LINEDASH_V2_OpenStickerMissionToC {}", "wait 3", Ranking, "wait 1",
			"tap /Lobby/main/board/_rankingList/Mover/_rankingItem(Clone)/MissionEventBtn", "wait 1");
		// The request carries the player's own user number, 1.
		Assert.Equal(1UL, Assert.Single(Play.Sent<XXP_LINEDASH_V2_StickerMissionToS>()).userNo);

		Play.Do("recv XXP_LINEDASH_V2_StickerMissionToC {\"isOpen\":true,\"isAllCompleted\":true,\"startMonth\":3,\"startDay\":1,\"endMonth\":4,\"endDay\":15,"
			+ "\"missionList\":[{\"title\":\"Play 10\",\"isCompleted\":true},{\"title\":\"Score 1M\",\"curAchievement\":3,\"goalAchievement\":5}]}", "wait 1");
		Assert.Equal(LobbyState.Mission, LobbyControl.instance.state);
		// Months and days are shown zero-padded. A completed mission has no progress label, and an
		// open one shows current/goal, as 3/5.
		Assert.Equal(
			"/Lobby/mission/MissionEventPopup/_period: 03/01 - 04/15\n"
			+ "/Lobby/mission/MissionEventPopup/_list/Mover/_listItem(Clone)[0]/_missionLablel: Play 10\n"
			+ "/Lobby/mission/MissionEventPopup/_list/Mover/_listItem(Clone)[1]/_missionState: 3/5\n"
			+ "/Lobby/mission/MissionEventPopup/_list/Mover/_listItem(Clone)[1]/_missionLablel: Score 1M",
			Play.Do("show /Lobby/mission").TrimEnd());

		// The ruby button's reply is queued in the same script. The cash value, 20, replaces the
		// shown ruby count.
		Play.Do("tap /Lobby/mission/MissionEventPopup/_btnRuby", "recv XXP_LINEDASH_V2_StickerMissionRewardToC {\"rewardCash\":5,\"cash\":20}", "wait 1");
		Assert.Single(Play.Sent<XXP_LINEDASH_V2_StickerMissionRewardToS>());
		Assert.Equal("All 4 missions cleared!\nHere are 5 rubies for you.", Play.Text("/YesNoDialog/message"));
		Assert.Equal("20", Play.Text("/Lobby/_rubyCount"));

		// The first tap links the messenger account, the second asks for the sticker.
		Play.Do("tap /Lobby/mission/MissionEventPopup/_btnStamp", "wait 1", "tap /Lobby/mission/MissionEventPopup/_btnStamp",
			"recv XXP_LINEDASH_V2_ApproveStickerDownloadToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_STICKERMISSON_NOT_COMPLETED + "}", "wait 1");
		// Only the second stamp tap sends a request, and the not-completed error shows its
		// message.
		Assert.Single(Play.Sent<XXP_LINEDASH_V2_ApproveStickerDownloadToS>());
		Assert.Equal("You get the stamp after clearing all the missions!", Play.Text("/YesNoDialog/message"));

		// Closing asks for the mission again. The closed-event error returns to main and shows the
		// ended message.
		Play.Do("tap /Lobby/mission/MissionEventPopup OnCloseButtonClicked", "wait 1",
			"recv XXP_LINEDASH_V2_StickerMissionToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_STICKERMISSION_CLOSED + "}", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Equal("The mission stamp event has ended.", Play.Text("/YesNoDialog/message"));
	}

	[Fact]
	public void SettingsKeepTheVolumesOpenThePagesAndShowTheUserNumber()
	{
		Play.Boot(MainUI, "wait 3", "tap /Lobby OnSettingButtonClicked", "wait 1");
		Assert.Equal("Version 1.0.0", Play.Text("/Lobby/settings/_clientVersion"));

		// The sliders set the speaker volumes at once, without closing the page.
		Play.Do("slide /Lobby/settings/_musicVolume 0.2", "slide /Lobby/settings/_effectVolume 0.8");
		Assert.Equal(0.2f, Speaker.instance.MusicVolume);
		Assert.Equal(0.8f, Speaker.instance.EffectVolume);
		string pages = Play.Log("tap /Lobby/settings OnHelpButtonClicked", "tap /Lobby/settings OnNoticeButtonClicked",
			"tap /Lobby/settings OnContactUsButtonClicked", "tap /Lobby/settings OnSlotButtonClicked");
		// Splitting on the tag gives one more part than there are tags, so the four buttons each
		// logged one page.
		Assert.Equal(4, pages.Split("[web] ").Length - 1);
		Assert.Contains("[web] Contact Us : ", pages);

		// The user-number button toggles: two taps leave the number hidden, and a third shows it.
		Play.Do("tap /Lobby/settings OnUserNoButtonClicked", "tap /Lobby/settings OnUserNoButtonClicked");
		Assert.DoesNotContain("user :", Play.Do("show /Lobby/settings"));
		Play.Do("tap /Lobby/settings OnUserNoButtonClicked");
		Assert.Equal("user : 1", Play.Text("/Lobby/settings/_sno"));

		// Closing the page saves the volumes; the next start reads them back.
		Play.Do("tap /Lobby OnCloseSettingButtonClicked", "wait 1");
		Start.Boot();
		Play.Do(MainUI, "wait 3", "tap /Lobby OnSettingButtonClicked", "wait 1");
		Assert.Equal(0.2f, Speaker.instance.MusicVolume);
		Assert.Equal(0.8f, Speaker.instance.EffectVolume);
		// After the restart the slider itself shows the saved volume, not only the speaker.
		Assert.Equal(0.2f, GameObject.Find("/Lobby/settings/_musicVolume").GetComponent<UISlider>().Value);
	}

	[Fact]
	public void FileLoggingAppendsToTheHoursFileWhatTheLevelLetsThrough()
	{
		try
		{
			// Logging to file is turned on after boot. The test then expects the login's own log
			// line in the file as well.
			Play.Boot();
			Logger.WriteLogFile = true;
			Play.Do("wait 3");
			// Levels run 2, 1, 0. The expected text shows level 2 lets warnings and errors
			// through, level 1 only errors, and level 0 nothing.
			for (int level = 2; level >= 0; --level)
			{
				Logger.Level = level;
				Logger.WriteLogFile = true;
				Logger.Log("log " + level);
				Logger.LogWarning("warning " + level);
				Logger.LogError("error " + level);
			}
		}
		finally
		{
			// The settings are restored and `WriteLog.OnDestroy` is called whether or not the
			// writes threw. This happens before the file is read back.
			Logger.Level = 3;
			Logger.WriteLogFile = false;
			WriteLog.OnDestroy();
		}

		// All writes have to end up in a single file matching the glob.
		string text = File.ReadAllText(Assert.Single(Directory.GetFiles(Host.dataFolder, "lineJelly_*.log")));
		Assert.Contains("log : Lobby.LaunchLogin", text);
		Assert.DoesNotContain("log 2", text);
		Assert.Contains("warning : warning 2", text);
		Assert.Contains("error : error 2", text);
		Assert.DoesNotContain("warning 1", text);
		Assert.Contains("error : error 1", text);
		Assert.DoesNotContain("error 0", text);
	}

	[Fact]
	public void JapaneseDeviceGetsJapaneseTextsAndOthersEnglishOnResume()
	{
		Play.Boot("lang Japanese", MainUI, "wait 3", "tap /Lobby OnSettingButtonClicked", "wait 1");
		// On a Japanese device the client reports language type 2.
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_ClientLanguageToS>()[0].langType);
		Assert.Equal("使用中のバージョン 1.0.0", Play.Text("/Lobby/settings/_clientVersion"));
		Assert.NotNull(LPUIManager._fontMaterial);
		// The implicit Unity bool keeps only sprites that still exist.
		List<GlobalSprite> sprites = GlobalSprite.instances.FindAll(s => s);
		Assert.NotEmpty(sprites);
		// Japanese uses animation frame 0 for every global sprite, and English uses frame 1.
		Assert.All(sprites, s => Assert.Equal(0, s.CurAnimIndex));

		// The device's language changes while the game is in the background.
		Play.Do("lang Korean", "pause 1", "tap /Lobby OnCloseSettingButtonClicked", "tap /Lobby OnSettingButtonClicked", "wait 1");
		Assert.Equal("Version 1.0.0", Play.Text("/Lobby/settings/_clientVersion"));
		Assert.All(sprites, s => Assert.Equal(1, s.CurAnimIndex));
		// English uses the font asset loaded from Resources.
		Assert.Same(Resources.Load("Font/rubrik-hd", typeof(TextAsset)), LPUIManager._fontAsset);
	}

	[Fact]
	public void ConnectionErrorsShowTheirDialogsAndLeadBackToTheTitle()
	{
		// Maintenance during login shows its message and returns to the title.
		LoggingIn("error NowInMaintenance http://example.com/maint", "wait 1");
		Assert.Equal("The game is under maintenance.", Play.Text("/YesNoDialog/message"));
		Assert.Equal(LobbyState.Title, LobbyControl.instance.state);

		LoggingIn("error ClientVersionMismatch http://example.com/store", "wait 1");
		Assert.Equal("A new version is available.\nPlease update to play the game.", Play.Text("/YesNoDialog/message"));
		// OK on the version-mismatch dialog opens the store URL given with the error.
		Assert.Contains("OpenURL: http://example.com/store", Play.Log("tap /YesNoDialog OnOkay"));

		LoggingIn("error Remote 77 XLO oops", "wait 1");
		// The remote error's code is shown in this exact form.
		Assert.Equal("Error Code '2'(4D)", Play.Text("/YesNoDialog/_errCode"));
		Play.Do("tap /YesNoDialog OnOkay");
		Assert.Equal(LobbyState.Title, LobbyControl.instance.state);
		// After the error is accepted, the player is in no lobby.
		Assert.Null(Caramel.instance.joinedLobby);

		// In the lobby: a forced disconnection joins again; a newer client shows its dialog; the back
		// key asks to quit, and "yes" ends the program.
		Play.Boot(MainUI, "wait 3", "error ForcedDisconnection", "wait 1");
		// A forced disconnection in the lobby rejoins, and the rejoin asks for the ranking again.
		Assert.NotNull(Caramel.instance.joinedLobby);
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>().Count);
		Play.Do("warn http://example.com/new");
		Assert.Equal("A new version is available. Update now?", Play.Text("/YesNoDialog/message"));
		Assert.Contains("OpenURL: http://example.com/new", Play.Log("tap /YesNoDialog OnOkay"));
		Play.Do("key escape");
		Assert.Equal("Quit the game?", Play.Text("/YesNoDialog/message"));
		Play.Do("tap /YesNoDialog OnOkay");
		// "Yes" on the quit question asks the host to quit.
		Assert.True(Host.quitRequested);

		// When joining again fails, the retry question's "no" drops what waits to be sent and goes
		// back to the title.
		Play.Boot(MainUI, "wait 3");
		// With joining disabled, the disconnection leads to the retry question. The taps after it
		// are queued as packets waiting to be sent.
		Play.Do("nolobby on", "error ForcedDisconnection", "wait 1", "tap /Lobby OnSettingButtonClicked", "tap /Lobby/settings OnHelpButtonClicked", "wait 1");
		Assert.Equal("Lost the connection\nto the game server.\nConnect again?", Play.Text("/YesNoDialog/message"));
		Assert.NotEmpty(Scoreboard.instance.pendingPackets);
		Play.Do("tap /YesNoDialog OnDeny");
		// "No" empties the waiting packets and goes back to the title.
		Assert.Empty(Scoreboard.instance.pendingPackets);
		Assert.Equal(LobbyState.Title, LobbyControl.instance.state);
	}
}
