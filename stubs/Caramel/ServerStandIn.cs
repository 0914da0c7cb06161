// Stand-in for what stands behind the Caramel client library (game server, sign-in, billing; none
// of them is reachable here). It computes nothing: it keeps what the tester gives (the lobby's
// extras, the messages to send, errors, payments) and what the game sends, and answers the
// controller's requests on a later frame. The public static members are tester hooks, not
// library API.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using XDR;

public static class ServerStandIn
{
	public const uint LobbySlot = 1;

	// The stand-in user's number, set at sign-in.
	public static long userNumber = 1;

	// When set, XLobbyList offers no lobby (and TryConnect fails).
	public static bool offerNoLobby;

	// The messages the game sent (lobby join, lobby and room relays), oldest first.
	public static readonly List<IMessage> requests = new List<IMessage>();

	// The extras a lobby hands over at join, by message id.
	public static readonly Table<uint, IMessage> extras = new Table<uint, IMessage>();

	static List<Action> _later = new List<Action>();

	public static void AddExtra(IMessage message)
	{
		extras[(uint)message.GetID()] = message;
	}

	// The server sends these messages to the client: framed as it frames them
	// ([length][id][body], length counting id and body), read back by the client and relayed.
	public static void Send(params IMessage[] messages)
	{
		byte[] bytes = CaramelBehaviour.SaveMessages(messages);
		IMessage[] received = CaramelBehaviour.LoadMessages(bytes);
		if (received != null)
			Caramel.instance.OnRelayLobby(received);
	}

	// An error of the library itself, raised as the library raises it. An error while logging in
	// ends the login; a forced disconnection leaves the lobby first.
	public static void RaiseError(Caramel.Error error, string description)
	{
		Caramel caramel = Caramel.instance;
		caramel.KeepFlavor("Logging.In", false);
		if (error == Caramel.Error.ForcedDisconnection)
			caramel.DisconnectAll();
		caramel.SetError(error, description, error.ToString());
	}

	// An error code of another domain (server, XLO, SILOS).
	public static void RaiseError(int code, Caramel.Domain domain, string description)
	{
		Caramel caramel = Caramel.instance;
		caramel.KeepFlavor("Logging.In", false);
		caramel.SetError(domain, Caramel.Error.Remote, code, description, domain + " " + code);
	}

	// The library's "Warning.Version" flavor, as the sign-in raises it when a newer client is out:
	// its "URL" is the page of the new version.
	public static void WarnVersion(string url)
	{
		Flavor flavor = Caramel.ActiveFlavor("Warning.Version");
		flavor["URL"] = url;
		Caramel.instance.flavors.Add(flavor);
		Caramel.instance.OnFlavor(flavor);
	}

	// The only way billing pays.
	public static void Pay(string productId)
	{
		Caramel.instance.OnPurchase(productId);
	}

	public static void Reset()
	{
		userNumber = 1;
		offerNoLobby = false;
		requests.Clear();
		extras.Clear();
		_later.Clear();
		Caramel._instance = null;
	}

	internal static Table<uint, IMessage> Extras()
	{
		Table<uint, IMessage> copy = new Table<uint, IMessage>();
		for (int i = 0; i < extras.Count; ++i)
			copy[extras.Keys[i]] = extras.Values[i];
		return copy;
	}

	static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

	// Serializes what the game sends with the messages' own Save, prints it (each message's fields
	// in full, as the JSON that the start's recv takes) and keeps it.
	internal static void Receive(string request, IMessage[] messages)
	{
		byte[] bytes = CaramelBehaviour.SaveMessages(messages);
		string text = "";
		for (int i = 0; i < messages.Length; ++i)
			text += i + " : " + messages[i].GetType().Name + " " + JsonSerializer.Serialize(messages[i], messages[i].GetType(), json) + " ";
		Debug.Log("[server] " + request + " (" + bytes.Length + " bytes) " + text.TrimEnd());
		requests.AddRange(messages);
	}

	internal static void Later(Action answer)
	{
		_later.Add(answer);
	}

	internal static void Drop()
	{
		_later.Clear();
	}

	// Called once a frame by the controller: the answers queued before this frame.
	internal static void Tick()
	{
		List<Action> answers = _later;
		_later = new List<Action>();
		foreach (Action answer in answers)
			answer();
	}
}
