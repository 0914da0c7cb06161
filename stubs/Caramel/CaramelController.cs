// Stand-in for the Caramel client library's controller component (library not available here):
// the game's requests go in here and are answered by ServerStandIn (sign-in, game server,
// billing) on a later frame; its Update raises Caramel.OnUpdate once a frame.
using System;
using UnityEngine;
using XDR;

public class CaramelController : MonoBehaviour
{
	public enum ServerZone
	{
		ALPHA,
		REAL
	}

	public ServerZone _serverZone = ServerZone.REAL;
	public string _clientVersion = "1.0.0";
	public int _logLevel = 3;

	bool _restoring;

	public bool isRestoring
	{
		get { return _restoring; }
	}

	public bool itemEnabled { get; set; }

	Caramel caramel
	{
		get { return Caramel.instance; }
	}

	void Awake()
	{
		caramel._controller = this;
	}

	// Only the controller the library holds answers, should another copy be alive.
	void Update()
	{
		if (caramel._controller != this)
			return;
		ServerStandIn.Tick();
		caramel.OnUpdate();
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
			caramel.OnPause();
		else
			caramel.OnResume();
	}

	public void CancelRestoring()
	{
		_restoring = false;
	}

	// Joins the lobby again if it is not joined, then calls ok; fail when no lobby is offered.
	public void TryConnect(Action ok, Action fail)
	{
		_restoring = true;
		ServerStandIn.Later(() => {
			if (!_restoring)
				return;
			_restoring = false;
			if (caramel.joinedLobby == null)
			{
				if (ServerStandIn.offerNoLobby)
				{
					if (fail != null)
						fail();
					return;
				}
				caramel.JoinLobby(new Lobby());
			}
			if (ok != null)
				ok();
		});
	}

	// Signs in the stand-in user on a later frame: "Logging.In" lasts until then, unless an error
	// or a disconnection ends it first.
	public void LaunchLogin()
	{
		caramel.KeepFlavor("Logging.In", true);
		ServerStandIn.Later(() => {
			if (!caramel.HasFlavor("Logging.In"))
				return;
			caramel.user._number = ServerStandIn.userNumber;
			caramel.ticket = "stand-in-ticket-" + ServerStandIn.userNumber;
			caramel.KeepFlavor("Logging.In", false);
			caramel.KeepFlavor("Loading.First", false);
			caramel.OnLogin(caramel.ticket);
		});
	}

	// Links the account with the SNS on a later frame: "Loading.Social" lasts until then.
	public void LaunchSignin(Caramel.SNS sns)
	{
		caramel.KeepFlavor("Loading.Social", true);
		ServerStandIn.Later(() => {
			if (!caramel.linked.Contains(sns))
				caramel.linked.Add(sns);
			caramel.KeepFlavor("Loading.Social", false);
		});
	}

	public void LaunchWeb(string title, string url)
	{
		Debug.Log("[web] " + title + " : " + url);
	}

	public static void LaunchLineShop(string packageId)
	{
		Debug.Log("[line shop] " + packageId);
	}

	// Billing answers unpaid; only ServerStandIn.Pay, a test's own call, pays.
	public void LaunchPurchase(string productId, int quantity, bool consumable)
	{
		Debug.Log("[purchase] " + productId);
		ServerStandIn.Later(() => {
			caramel.SetError(Caramel.Error.PurchaseFailed, productId, "not paid");
		});
	}

	public void XLobbyList(uint type)
	{
		caramel.ClearError();
		ServerStandIn.Later(() => {
			caramel.lobbies.Clear();
			if (!ServerStandIn.offerNoLobby)
				caramel.lobbies[ServerStandIn.LobbySlot] = new Lobby();
			caramel.OnUpdateLobbies();
		});
	}

	public void XLobbyJoin(uint slot, params IMessage[] messages)
	{
		caramel.ClearError();
		if (caramel.joinedLobby != null)
		{
			caramel.SetError(Caramel.Error.LobbyAlreadyJoined, slot.ToString(), "lobby already joined");
			return;
		}
		ServerStandIn.Receive("XLobbyJoin", messages);
		ServerStandIn.Later(() => {
			Lobby lobby;
			if (!caramel.lobbies.TryGetValue(slot, out lobby))
			{
				caramel.SetError(Caramel.Error.LobbyMissingJoin, slot.ToString(), "no lobby in slot " + slot);
				return;
			}
			caramel.JoinLobby(lobby);
		});
	}

	public void XLobbyRelay(params IMessage[] messages)
	{
		caramel.ClearError();
		if (caramel.joinedLobby == null)
		{
			caramel.SetError(Caramel.Error.LobbyMissingJoin, "lobby", "no lobby joined");
			return;
		}
		ServerStandIn.Receive("XLobbyRelay", messages);
	}

	public void XRoomRelay(params IMessage[] messages)
	{
		caramel.ClearError();
		if (caramel.joinedRoom == null)
		{
			caramel.SetError(Caramel.Error.LobbyMissingJoin, "room", "no room joined");
			return;
		}
		ServerStandIn.Receive("XRoomRelay", messages);
	}

	// The stand-in billing keeps no undelivered purchases, so there is nothing to deliver; the
	// request is printed as the others are.
	public void XShopDeliver()
	{
		Debug.Log("[server] XShopDeliver");
		caramel.ClearError();
	}

	// The numeric code arrays are not decoded: "not available".
	public static int? CaramelInt(string text, params long[] codes)
	{
		return null;
	}

	public static string CaramelString(string text, params long[] codes)
	{
		return null;
	}
}
