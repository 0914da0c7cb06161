/*
 * Boots the client with scripted commands through Play.Boot, then checks the lobby state, the
 * messages sent and the labels shown, once for a normal login and once for a run with no lobby.
 */
using Xunit;

// Start-up and login: from Bootstrap.Start to the lobby's main board.
public class StartTests
{
	[Fact]
	public void LogsInJoinsTheLobbyAndShowsMyInfo()
	{
		// Each main-UI field gets a distinct value, so each label assertion below traces back to
		// one field.
		Play.Boot(
			"extra XXP_RENVIMEX_V4_MainUIToC {\"myInfo\":{\"lv\":7,\"expRate\":42,\"cash\":15,\"hp\":3,\"remainHPSec\":100,\"coin\":1234}}",
			"wait 3");

		Assert.Equal(LoginState.Succeeded, LobbyControl.instance.loginState);
		Assert.Equal(LobbyState.Main, LobbyControl.instance.state);
		Assert.Equal(1, Play.Sent<XXP_LINEDASH_ClientLanguageToS>()[0].langType);
		Assert.Single(Play.Sent<XXP_LINEDASH_CashShopIDToS>());
		Assert.Single(Play.Sent<XXP_LINEDASH_V6_FriendRankingToS>());
		Assert.Equal("7", Play.Text("/Lobby/_level"));
		Assert.Equal("42%", Play.Text("/Lobby/_experience"));
		Assert.Equal("1234", Play.Text("/Lobby/_coinCount"));
		// The ruby label takes cash (15), not coin (1234).
		Assert.Equal("15", Play.Text("/Lobby/_rubyCount"));
	}

	[Fact]
	public void NoLobbyOfferedShowsTheDialogAndTheTitle()
	{
		Play.Boot("nolobby on", "wait 3");

		Assert.Equal(LobbyState.Title, LobbyControl.instance.state);
		Assert.Contains("unable to find lobbies", Play.Do("show /YesNoDialog"));
		// With no lobby, no language message is expected to have been sent.
		Assert.Empty(Play.Sent<XXP_LINEDASH_ClientLanguageToS>());
	}
}
