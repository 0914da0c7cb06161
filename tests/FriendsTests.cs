/*
 * Drives the lobby's friend features end to end through the `Play` script runner and checks what
 * each screen shows and each message sent or received. Every test boots a fresh game from the
 * `Login` state, feeds server replies as `recv` lines, taps buttons by scene path, and then reads
 * the UI tree or the packets the client sent. `LogInWithRanking`, `LogInWithLine` and
 * `ResultWithReports` set up the shared starting points, and the tests call them first. Starting
 * values in `Login` (cash 15, hp 3, coin 1234) are what later expected counts are compared
 * against.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The friends' side of the lobby: the friend ranking, hearts and wake-up gifts, requests,
// invitations, sharing, last week's ranking and the LINE link.
public class FriendsTests
{
	/// <summary>
	/// Player state the tests start from: level 7, 15 rubies, 3 hearts, 1234 coins.
	/// </summary>
	const string Login = "extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"cash\":15,\"hp\":3,\"coin\":1234}}";
	/// <summary>
	/// Every ranking row is a clone with this same name, so a tap on this path reaches one row
	/// only. The gift test expects that row to be the first friend, at list index 1.
	/// </summary>
	const string Row = "/Lobby/main/board/_rankingList/Mover/_rankingItem(Clone)";

	// Logs in (I am user 1) and receives a ranking of Ann (first, scored), me (no score) and Bob
	// (sleeping, his wake-up gift still to give).
	static void LogInWithRanking(string annPhoto = "", string bobPhoto = "")
	{
		// The three seconds let the login finish before the ranking arrives. 3660 seconds until
		// the reset is 61 minutes, which the first test reads as "1h 1m left". Ann has rank 1, so
		// her row shows a medal. Bob has rank 4 and a fairy id of 99.
		Play.Boot(Login, "wait 3",
			"recv XXP_LINEDASH_V6_FriendRankingToC {\"remainInitSec\":3660,\"friendRankingList\":["
			+ "{\"rank\":1,\"userNo\":5,\"nick\":\"Ann\",\"rankingScore\":12345,\"equipFairyId\":2,\"photoURL\":\"" + annPhoto + "\"},"
			+ "{\"rank\":2,\"userNo\":1,\"nick\":\"Me\"},"
			+ "{\"rank\":4,\"userNo\":6,\"nick\":\"Bob\",\"isDormant\":true,\"isDormantGift\":true,\"equipFairyId\":99,\"photoURL\":\"" + bobPhoto + "\"}]}",
			"wait 1");
	}

	// A friend's photo: a file the portrait loader reads.
	static string Photo()
	{
		// The same temp path is reused and overwritten by every test that calls this.
		string photo = Path.Combine(Path.GetTempPath(), "friends-photo.png");
		File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
		return photo;
	}

	/// <summary>
	/// Index 0 is the leading blank row, so 1 is the first friend. The `as` cast gives null for a
	/// row of another type, such as the add-friend row.
	/// </summary>
	static RankingListItem Ranking(int index)
	{
		return LobbyControl.instance._rankingList.GetItem(index) as RankingListItem;
	}

	[Fact]
	public void FriendRankingFillsTheListAndCountsDownToTheReset()
	{
		string photo = Photo();
		LogInWithRanking(photo, "http://nowhere.invalid/bob.png");

		// Exactly one ranking request has gone out, the one the login makes.
		Assert.Single(Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>());
		// The blank row, three friends, Cony and Brown (not signed in with LINE), the add-friend row.
		Assert.Equal(7, LobbyControl.instance._rankingList.Count);
		// Rows 1 to 3 keep the server's order, not a re-sort by rank.
		Assert.Equal(new[] { "Ann", "Me", "Bob" }, new[] { Ranking(1)._nickname.Text, Ranking(2)._nickname.Text, Ranking(3)._nickname.Text });
		// 12345 is shown with a thousands separator.
		Assert.Equal("12,345", Ranking(1)._score.Text);
		// Rank 1 shows the medal in place of the rank number.
		Assert.True(Ranking(1)._medal && !Ranking(1)._rank);
		// The player's own row has no score field in the reply, so it shows the no-score mark and
		// no sleeping mark.
		Assert.True(Ranking(2)._noscore && !Ranking(2)._score && !Ranking(2)._sleeping);
		// A dormant friend shows as sleeping, and their score label is gone even though a rank is
		// given.
		Assert.True(Ranking(3)._sleeping && !Ranking(3)._score);
		Assert.Equal("4", Ranking(3)._rank.Text);
		// The equipped fairy is instantiated under the row's `_fairy` as a child named "Fairy".
		Assert.NotNull(Ranking(1)._fairy.transform.FindChild("Fairy"));
		Assert.True(Ranking(3)._fairyUpdate.gameObject.activeSelf);
		Assert.IsType<RankingListItem_AddFriend>(LobbyControl.instance._rankingList.GetItem(6));
		// Ann's photo is the readable temp file, so it gives a texture. Bob's URL is expected to
		// load nothing and leave the texture null.
		Assert.NotNull(Ranking(1)._profile.renderer.material.mainTexture);
		Assert.Null(Ranking(3)._profile.renderer.material.mainTexture);
		Assert.Equal("1h 1m left", Play.Text("/Lobby/_resetGuide"));

		// One minute later, 3600 seconds remain, and the label drops to "1h 0m".
		Play.Do("wait 60");
		Assert.Equal("1h 0m left", Play.Text("/Lobby/_resetGuide"));

		// A second ranking clears the rows: the loaded photo (a texture with no name) is destroyed.
		Texture annsPhoto = Ranking(1)._profile.renderer.material.mainTexture;
		Play.Do("recv XXP_LINEDASH_V6_FriendRankingToC {\"friendRankingList\":[{\"rank\":1,\"userNo\":1,\"nick\":\"Me\"}]}", "wait 1");
		// A destroyed Unity object converts to false, so this shows the old texture was destroyed
		// and not only dropped.
		Assert.False(annsPhoto);
	}

	[Fact]
	public void SendingAHeartAsksSendsAndDisablesTheGiftButton()
	{
		LogInWithRanking();
		// The gift button asks for confirmation first. Nothing is sent until OK is tapped.
		Play.Do("tap " + Row + " SendGift", "wait 1");
		Assert.Contains(desc.OnHeartButtonClicked, Play.Do("show /YesNoDialog"));
		Play.Do("tap /YesNoDialog OnOkay", "wait 1");

		XXP_LINEDASH_GiveHPFirendToS sent = Play.Sent<XXP_LINEDASH_GiveHPFirendToS>()[0];
		// The sent index is the row's index in the list, which counts the blank row: Ann is at 1.
		Assert.Equal(1, sent.friendIndex);
		Assert.Equal(5, sent.friendUserNo);
		// The button stays enabled until the server confirms. Only the reply for friendIndex 1
		// disables it.
		Assert.True(Ranking(1)._giftButton.controlIsEnabled);

		Play.Do("recv XXP_LINEDASH_GiveHPFirendToC {\"friendIndex\":1}", "wait 1");
		Assert.False(Ranking(1)._giftButton.controlIsEnabled);

		// A reply carrying an error code shows a warning and does not touch the buttons.
		Play.Do("recv XXP_LINEDASH_GiveHPFirendToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_EXCEED_GIVEHP_COUNT + "}", "wait 1");
		Assert.Contains(desc.WarningSendHeart, Play.Do("show /YesNoDialog"));
	}

	[Fact]
	public void WakeUpGiftSendsThenShowsTheRubiesAndAsksForTheRankingAgain()
	{
		LogInWithRanking();
		RankingListItem bob = Ranking(3);
		// A sleeping friend with a wake-up gift pending has an enabled wake-up button and no heart
		// button.
		Assert.True(bob._wakeupButton.controlIsEnabled && !bob._giftButton);
		// The rows share one name; Bob's gets its own for the start to find it.
		bob.gameObject.name = "bob";
		// The confirmation dialog is accepted in the same script.
		Play.Do("tap " + Row.Replace("_rankingItem(Clone)", "bob") + " SendWakeUpGift", "wait 1", "tap /YesNoDialog OnOkay", "wait 1");

		XXP_RENVIMEX_V4_GiveCashFriendToS sent = Play.Sent<XXP_RENVIMEX_V4_GiveCashFriendToS>()[0];
		// Bob's row index is 3: the blank row, Ann and the player come before him.
		Assert.Equal(3, sent.friendIndex);
		Assert.Equal(6, sent.friendUserNo);

		// The cash in the reply becomes the ruby count shown. Starting from 15, the label reads
		// 20, so the value is not added to the old count.
		Play.Do("recv XXP_RENVIMEX_V4_GiveCashFriendToC {\"friendIndex\":3,\"cash\":20}", "wait 1");
		Assert.Contains(desc.ReceiveRuby, Play.Do("show /YesNoDialog"));
		Assert.Equal("20", Play.Text("/Lobby/_rubyCount"));
		// After the gift the ranking is requested again, which makes two requests with the login's
		// one.
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>().Count);
	}

	[Fact]
	public void WelcomeBackShowsItsRubiesAndOkCloses()
	{
		// This notice needs no ranking or friends screen. It arrives on its own after login.
		Play.Boot(Login, "wait 3", "recv XXP_RENVIMEX_V4_DormantLoginNoticeToC {\"rewardCash\":5}", "wait 1");
		// The reward amount 5 fills the placeholder in the localized text.
		Assert.Equal(string.Format(desc.WelcomebackReward, 5), Play.Text("/Lobby/main/WelcomebackRewardPopup/_message"));

		Play.Do("tap /Lobby/main/WelcomebackRewardPopup OnOKButtonClicked", "wait 1");
		// OK destroys the popup, so the path no longer resolves.
		Assert.Null(GameObject.Find("/Lobby/main/WelcomebackRewardPopup"));
	}

	// Logs in, signs in with LINE (the friends button asks for it), takes the sync dialog back to
	// the title and logs in again, now linked.
	static void LogInWithLine()
	{
		// Nothing waits between the OK tap and the enter tap. The tests expect the sign-in to
		// complete and the sync dialog to return to the title within that step.
		Play.Boot(Login, "wait 3", "tap /Lobby OnFriendsButtonClicked", "wait 1", "tap /YesNoDialog OnOkay",
			"tap /Lobby OnEnterButtonClicked", "wait 3");
	}

	[Fact]
	public void RequestingHeartsSignsInWithLineThenListsFriendsAndRemovesTheAskedOne()
	{
		// Ann's photo is needed so that its texture can be checked for destruction after her row
		// is removed.
		string photo = Photo();
		// No hearts left: starting a round opens the refill popup, whose request button asks a
		// player not linked to LINE to sign in first.
		Play.Boot(Login.Replace("\"hp\":3", "\"hp\":0"), "wait 3", "tap /Lobby OnPlayButtonClicked", "wait 1",
			"recv XXP_LINEDASH_MainPlayStartToC {}", "wait 1", "tap /Lobby/main/HeartRefill OnRequestButtonClicked", "wait 1");
		// The first request only signs the player in. No friend list is asked for yet.
		Assert.True(Caramel.instance.SignedinAs(Caramel.SNS.Line));
		Assert.Empty(Play.Sent<XXP_LINEDASH_V5_FriendListToS>());

		// After the sync dialog, the player logs in again linked and repeats the path from play to
		// the request button. This time the request goes through.
		Play.Do("tap /YesNoDialog OnOkay", "tap /Lobby OnEnterButtonClicked", "wait 3", "tap /Lobby OnPlayButtonClicked", "wait 1",
			"recv XXP_LINEDASH_MainPlayStartToC {}", "wait 1", "tap /Lobby/main/HeartRefill OnRequestButtonClicked", "wait 1");
		Assert.Equal(LobbyState.RequestHeart, LobbyControl.instance.state);
		// reqType 3 asks for the list of friends to request hearts from. The same type is echoed
		// in the reply.
		Assert.Equal(3, Play.Sent<XXP_LINEDASH_V5_FriendListToS>()[0].reqType);

		Play.Do("recv XXP_LINEDASH_V5_FriendListToC {\"reqType\":3,\"friendList\":[{\"userNo\":5,\"nick\":\"Ann\",\"photoURL\":\"" + photo + "\"},{\"userNo\":6,\"nick\":\"Bob\"}]}", "wait 1");
		UIScrollList list = LobbyControl.instance._requestList._list;
		Assert.Equal(2, list.Count);
		Assert.Equal("Bob", ((FriendListItem)list.GetItem(1))._nickname.Text);

		// The texture is kept so its destruction can be checked once the row is removed.
		Texture annsPhoto = ((FriendListItem)list.GetItem(0))._profile.renderer.material.mainTexture;
		Assert.NotNull(annsPhoto);
		// All request rows share one clone name. The tap reaches the first one, Ann's, as the sent
		// user number shows.
		Play.Do("tap /Lobby/requestheart/_list/Mover/_requestItem(Clone) OnRequestHeartClicked", "wait 1", "tap /YesNoDialog OnOkay", "wait 1");
		XXP_LINEDASH_ReqHPFriendToS sent = Play.Sent<XXP_LINEDASH_ReqHPFriendToS>()[0];
		Assert.Equal(5, sent.friendUserNo);
		// The reply's friendIndex 0 removes that row, so Bob moves up to index 0.
		Play.Do("recv XXP_LINEDASH_ReqHPFriendToC {\"friendIndex\":0}", "wait 1");
		Assert.Equal(1, list.Count);
		Assert.Equal("Bob", ((FriendListItem)list.GetItem(0))._nickname.Text);
		// Removing Ann's row also destroyed her loaded photo.
		Assert.False(annsPhoto);

		// The error reply only warns. The remaining row is kept.
		Play.Do("recv XXP_LINEDASH_ReqHPFriendToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_EXCEED_REQHP_COUNT + "}", "wait 1");
		Assert.Contains(desc.WarningRequestHeart, Play.Do("show /YesNoDialog"));
	}

	[Fact]
	public void InvitingAFriendShowsTheRewardAndRemovesTheRow()
	{
		LogInWithLine();
		// Now that the player is linked, the friends button opens the friends screen and does not
		// ask to sign in.
		Play.Do("tap /Lobby OnFriendsButtonClicked", "wait 1");
		Assert.Equal(LobbyState.Friends, LobbyControl.instance.state);
		// reqType 4 asks for the friends that can be invited.
		Assert.Equal(4, Play.Sent<XXP_LINEDASH_V5_FriendListToS>()[0].reqType);

		Play.Do("recv XXP_LINEDASH_V5_FriendListToC {\"reqType\":4,\"inviteReward\":{\"coin\":50,\"hp\":1},\"friendList\":[{\"userNo\":7,\"nick\":\"Cat\"},{\"userNo\":8,\"nick\":\"Dan\"}]}", "wait 1");
		UIScrollList list = LobbyControl.instance._friendList._list;
		Assert.Equal(2, list.Count);
		// Each row shows the list's invite reward coin with an "X" prefix, so 50 reads "X50".
		Assert.Equal("X50", ((FriendListItem)list.GetItem(0))._rewardCoin.Text);

		Play.Do("tap /Lobby/friends/_list/Mover/_friendItem(Clone) OnInviteButtonClicked", "wait 1", "tap /YesNoDialog OnOkay", "wait 1");
		XXP_LINEDASH_V5_InviteFriendToS sent = Play.Sent<XXP_LINEDASH_V5_InviteFriendToS>()[0];
		Assert.Equal(7, sent.friendUserNo);
		// The index is sent as an unsigned number.
		Assert.Equal(0u, sent.friendIndex);

		// The coin and hp values in the reply become the shown totals: 1234 + 50 = 1284 coins and
		// 3 + 1 = 4 hearts.
		Play.Do("recv XXP_LINEDASH_V5_InviteFriendToC {\"friendIndex\":0,\"coin\":1284,\"hp\":4,\"inviteReward\":{\"coin\":50,\"hp\":1}}", "wait 1");
		// The message takes the hearts first and the coins second.
		Assert.Contains(string.Format(desc.SuccessInviteReward, 1, 50), Play.Do("show /YesNoDialog"));
		Assert.Equal("1284", Play.Text("/Lobby/_coinCount"));
		Assert.Equal(4, LobbyControl.instance._hearts.count);
		Assert.Equal(1, list.Count);

		// The success dialog is closed first so the error's warning is the dialog read next.
		Play.Do("tap /YesNoDialog OnOkay", "recv XXP_LINEDASH_V5_InviteFriendToC {\"errCode\":" + (int)LINEDASH_ERROR_CODE.ERR_EXCEED_INVITE_COUNT + "}", "wait 1");
		Assert.Contains(desc.WarningInviteFriend, Play.Do("show /YesNoDialog"));
	}

	// A round's result with a new record, a level-up and a ranking-up, closed: the new record shows.
	static void ResultWithReports()
	{
		// All four replies are queued before any wait, so the result screen gets every report.
		// Closing it shows the first report, the new record.
		Play.Do("recv XXP_LINEDASH_V5_SinglePlayResultToC {\"score\":500,\"bestScore\":500}",
			"recv XXP_LINEDASH_SinglePlayNewRecordResultToC {\"bestScore\":500}",
			"recv XXP_LINEDASH_V4_SinglePlayLvUpResultToC {\"lv\":8}",
			"recv XXP_LINEDASH_SinglePlayRankingResultToC {\"rank\":1,\"otherUserNo\":5,\"otherUserRank\":2}",
			"wait 3", "tap /Lobby/main/board/Result OnCloseButtonClicked", "wait 1");
	}

	[Fact]
	public void SharingTheNewRecordLevelUpAndRankingUpSendsThemAndTheRepliesClose()
	{
		LogInWithLine();
		ResultWithReports();
		// Reports appear one after another in this order: new record, then level-up, then
		// ranking-up.
		Assert.NotNull(GameObject.Find("/Lobby/main/NewRecord"));
		Play.Do("tap /Lobby/main/NewRecord OnShareButtonClicked", "wait 1", "tap /YesNoDialog OnOkay", "wait 1");
		Assert.Single(Play.Sent<XXP_LINEDASH_ShareTimeLineNewRecordToS>());
		Play.Do("recv XXP_LINEDASH_ShareTimeLineNewRecordToC {}", "wait 1");
		// The share reply closes the current report and opens the next one.
		Assert.Null(GameObject.Find("/Lobby/main/NewRecord"));
		Assert.NotNull(GameObject.Find("/Lobby/main/Levelup"));

		Play.Do("tap /Lobby/main/Levelup OnShareButtonClicked", "wait 1", "tap /YesNoDialog OnOkay", "wait 1");
		Assert.Single(Play.Sent<XXP_LINEDASH_ShareTimeLineLevelUpToS>());
		Play.Do("recv XXP_LINEDASH_ShareTimeLineLevelUpToC {}", "wait 1");
		Assert.Null(GameObject.Find("/Lobby/main/Levelup"));
		Assert.NotNull(GameObject.Find("/Lobby/main/RankingUp"));

		Play.Do("tap /Lobby/main/RankingUp OnShareButtonClicked", "wait 1");
		Assert.Contains(desc.ShareRankingUp, Play.Do("show /YesNoDialog"));
		Play.Do("tap /YesNoDialog OnOkay", "wait 1");
		// The friend the player passed comes from the ranking result's otherUserNo, 5.
		Assert.Equal(5, Play.Sent<XXP_RENVIMEX_ShareChangedRankingToS>()[0].friendUserNo);
		Play.Do("recv XXP_RENVIMEX_ShareChangedRankingToC {}", "wait 1");
		Assert.Null(GameObject.Find("/Lobby/main/RankingUp"));
	}

	[Fact]
	public void SharingANewRecordWithoutLineAsksToSignInFirst()
	{
		Play.Boot(Login, "wait 3");
		ResultWithReports();
		Play.Do("tap /Lobby/main/NewRecord OnShareButtonClicked", "wait 1");
		// An unlinked player is asked to sign in with LINE before sharing.
		Assert.Contains(desc.PlzLineLogin, Play.Do("show /YesNoDialog"));
		Play.Do("tap /YesNoDialog OnOkay", "wait 1");
		Assert.True(Caramel.instance.SignedinAs(Caramel.SNS.Line));
		// Signing in does not resume the share. The player has to tap share again.
		Assert.Empty(Play.Sent<XXP_LINEDASH_ShareTimeLineNewRecordToS>());
	}

	[Fact]
	public void LastWeeksRankingListsFriendsAndOkShowsTheRewardThenReturnsToMain()
	{
		// The reward info has to come before the past ranking. The reward is shown only after the
		// past ranking's list is closed.
		Play.Boot(Login, "wait 3",
			"recv XXP_LINEDASH_LastRankingRewardInfoToC {\"bRankingReward\":true,\"nRank\":2,\"nRewardCoin\":300}",
			"recv XXP_LINEDASH_FriendPastRankingToC {\"friendRankingList\":[{\"rank\":1,\"userNo\":5,\"nick\":\"Ann\",\"rankingScore\":900},{\"rank\":4,\"userNo\":6,\"nick\":\"Bob\",\"rankingScore\":10}]}",
			"wait 1");
		Assert.Equal(LobbyState.LastRanking, LobbyControl.instance.state);
		// The dump includes labels from every row, so one label from each friend is checked.
		string shown = Play.Do("show /Lobby/lastranking/LastWeekRanking");
		Assert.Contains("_nickname: Ann", shown);
		Assert.Contains("_rank: 4", shown);
		Assert.Equal(2, GameObject.Find("/Lobby/lastranking/LastWeekRanking").GetComponent<LastWeekRankingList>()._list.Count);

		Play.Do("tap /Lobby/lastranking/LastWeekRanking OkButtonClicked", "wait 1");
		// The reward message takes the rank, 2, and the coins, 300.
		Assert.Equal(string.Format(desc.LastRankingReward, 2, 300), Play.Text("/Lobby/_rewardPopup/_message"));

		Play.Do("tap /Lobby/_rewardPopup OnLastRewardButtonClicked", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Null(GameObject.Find("/Lobby/lastranking/LastWeekRanking"));
		// Returning to main asks for this week's ranking again, on top of the login's request.
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>().Count);
	}

	[Fact]
	public void LinkingWithLineAsksForTheRankingAndTheSignInEndsInTheSyncDialog()
	{
		// A link-up reply by itself makes the client ask for the ranking again.
		Play.Boot(Login, "wait 3", "recv XXP_LINEDASH_LinkUpLineToC {}", "wait 1");
		Assert.Equal(2, Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>().Count);

		Play.Do("tap /Lobby OnFriendsButtonClicked", "wait 1");
		// Once linked, the friends button asks to sync with LINE friends.
		Assert.Contains(desc.SyncLineFriend, Play.Do("show /YesNoDialog"));
		Play.Do("tap /YesNoDialog OnOkay", "wait 1");
		// Accepting goes back to the title and logs the player out, so the next enter logs in
		// fresh.
		Assert.Equal(LobbyState.Title, LobbyControl.instance.state);
		Assert.Equal(LoginState.Not, LobbyControl.instance.loginState);

		// Logged in again, linked: the ranking has no Cony and Brown rows.
		Play.Do("tap /Lobby OnEnterButtonClicked", "wait 3",
			"recv XXP_LINEDASH_V6_FriendRankingToC {\"friendRankingList\":[{\"rank\":1,\"userNo\":1,\"nick\":\"Me\"},{\"rank\":2,\"userNo\":5,\"nick\":\"Ann\"}]}", "wait 1");
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		// A linked ranking has the blank row, two friends and the add-friend row: 4 in all.
		Assert.Equal(4, LobbyControl.instance._rankingList.Count);
	}
}
