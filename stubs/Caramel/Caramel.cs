// Stand-in for the Caramel network client library (not available here): its own logic written
// from its callers in src/ (handler chains, flavors, errors, protocols, lobbies, the signed-in
// user). What answers behind it (sign-in, game server, billing) is ServerStandIn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Caramel
{
	public delegate void Handler();
	public delegate void Handler<TArg>(TArg arg);
	public delegate void Handler<TArg0, TArg1>(TArg0 arg0, TArg1 arg1);

	public enum Domain
	{
		Caramel,
		Server,
		XLO,
		SILOS
	}

	// Remote stands for an error of another domain: its code is then in intError.
	public enum Error
	{
		None,
		ClientVersionMismatch,
		ForcedDisconnection,
		LobbyAlreadyJoined,
		LobbyMissingJoin,
		LoginCancelled,
		LoginManualOnly,
		NowInMaintenance,
		PlatformNotAvailable,
		ProtocolNotFound,
		PurchaseFailed,
		PurchaseUndelivered,
		Remote
	}

	public enum SNS
	{
		Line
	}

	public class User
	{
		public long _number;
	}

	public static Caramel _instance;

	public static Caramel instance
	{
		get
		{
			if (_instance == null)
				_instance = new Caramel();
			return _instance;
		}
	}

	public CaramelController _controller;

	public CaramelController controller
	{
		get { return _controller; }
	}

	#region handlers
	// Public fields: the game passes them by ref to CaramelBehaviour.AddHandler/RemoveHandler.
	public Handler OnUpdate = DefaultHandler();
	public Handler OnPause = DefaultHandler();
	public Handler OnResume = DefaultHandler();
	public Handler OnError = DefaultHandler();
	public Handler OnUpdateLobbies = DefaultHandler();
	public Handler<string> OnLogin = DefaultHandler<string>();
	public Handler<string> OnPurchase = DefaultHandler<string>();
	public Handler<Lobby> OnJoinLobby = DefaultHandler<Lobby>();
	public Handler<Room> OnJoinRoom = DefaultHandler<Room>();
	public Handler<XDR.IMessage[]> OnRelayLobby = DefaultHandler<XDR.IMessage[]>();
	public Handler<Flavor> OnFlavor = DefaultHandler<Flavor>();
	public Handler<int, string> OnLog = Print;

	// Prints what the library logs through OnLog, up to the controller's _logLevel.
	static void Print(int level, string text)
	{
		CaramelController controller = Caramel.instance.controller;
		if (!controller || level <= controller._logLevel)
			Debug.Log("[Caramel " + level + "] " + text);
	}

	static void Nop()
	{
	}

	static void Nop<TArg>(TArg arg)
	{
	}

	static void Nop<TArg0, TArg1>(TArg0 arg0, TArg1 arg1)
	{
	}

	// A no-op, so that a chain is never null and can be raised without a check.
	public static Handler DefaultHandler()
	{
		return Nop;
	}

	public static Handler<TArg> DefaultHandler<TArg>()
	{
		return Nop<TArg>;
	}

	public static Handler<TArg0, TArg1> DefaultHandler<TArg0, TArg1>()
	{
		return Nop<TArg0, TArg1>;
	}

	// True for null and for a chain that holds only the no-op of DefaultHandler.
	public static bool IsEmptyHandler(Delegate handler)
	{
		if (handler == null)
			return true;
		foreach (Delegate d in handler.GetInvocationList())
		{
			if (d.Method.DeclaringType != typeof(Caramel) || d.Method.Name != "Nop")
				return false;
		}
		return true;
	}
	#endregion

	#region flavors
	// The states the library is in ("Logging.In", "Disconnected.Lobby", ...). A flavor that ends is
	// marked gone and removed, and OnFlavor tells both the start and the end.
	public List<Flavor> flavors = new List<Flavor>();

	public Caramel()
	{
		flavors.Add(ActiveFlavor("Disconnected.Lobby"));
		flavors.Add(ActiveFlavor("Disconnected.Room"));
		flavors.Add(ActiveFlavor("Loading.First"));
		flavors.Add(ActiveFlavor("Loading.Main"));
	}

	public static Flavor ActiveFlavor(string kind)
	{
		Flavor flavor = new Flavor();
		flavor.kind = kind;
		return flavor;
	}

	public Flavor GetFlavor(string kind)
	{
		return flavors.Find(f => f.kind == kind && !f.gone);
	}

	public bool HasFlavor(string kind)
	{
		return GetFlavor(kind) != null;
	}

	internal void KeepFlavor(string kind, bool active)
	{
		Flavor flavor = GetFlavor(kind);
		if (active == (flavor != null))
			return;
		if (active)
		{
			flavor = ActiveFlavor(kind);
			flavors.Add(flavor);
		}
		else
		{
			flavor.gone = true;
			flavors.Remove(flavor);
		}
		OnFlavor(flavor);
	}
	#endregion

	#region errors
	public Error error = Error.None;
	public int intError;
	public Domain errorDomain = Domain.Caramel;
	public string errorDescription;
	public string errorMessage;

	public bool noError
	{
		get { return error == Error.None; }
	}

	public void SetError(Error error, string description, string message)
	{
		SetError(Domain.Caramel, error, (int)error, description, message);
	}

	internal void SetError(Domain domain, Error error, int code, string description, string message)
	{
		this.error = error;
		intError = code;
		errorDomain = domain;
		errorDescription = description;
		errorMessage = message;
		Debug.LogWarning("Caramel error " + error + " (" + domain + " " + code + "): " + description + ", " + message);
		OnError();
	}

	// Each request starts with no error, so noError tells whether that request went out.
	internal void ClearError()
	{
		error = Error.None;
		intError = 0;
		errorDomain = Domain.Caramel;
		errorDescription = null;
		errorMessage = null;
	}
	#endregion

	#region session
	// Message id to message type, filled through CaramelBehaviour.AddProtocol.
	public Dictionary<int, Type> protocols = new Dictionary<int, Type>();

	public Table<uint, Lobby> lobbies = new Table<uint, Lobby>();
	public Lobby joinedLobby;
	// The stand-in server offers no room, so no room is ever joined.
	public Room joinedRoom;
	public int roomIndex;
	public int roomCount;

	public User user = new User();
	public string ticket;
	internal List<SNS> linked = new List<SNS>();

	public bool SignedinAs(SNS sns)
	{
		return linked.Contains(sns);
	}

	// The server hands over the lobby's extras at join.
	internal void JoinLobby(Lobby lobby)
	{
		lobby._extras = ServerStandIn.Extras();
		joinedLobby = lobby;
		KeepFlavor("Disconnected.Lobby", false);
		KeepFlavor("Loading.Main", false);
		OnJoinLobby(lobby);
	}

	// Leaves the lobby and the room; what is still on its way (login, sign-in, replies, restoring)
	// is dropped.
	public void DisconnectAll()
	{
		ServerStandIn.Drop();
		if (_controller)
			_controller.CancelRestoring();
		joinedLobby = null;
		KeepFlavor("Logging.In", false);
		KeepFlavor("Loading.Social", false);
		KeepFlavor("Disconnected.Lobby", true);
		KeepFlavor("Disconnected.Room", true);
	}
	#endregion
}
