/*
 * Boots the game and then handles pause, resume, Escape and network errors for it. Start registers
 * handlers on caramel, resets the connection controller, and plays the splash sound to its end. It
 * then additively loads the Lobby and GAME scenes, hides the game root, switches to the lobby and
 * starts login by simulating the enter button. Errors go first to a few special cases, then to
 * per-domain handlers. GotoTitle and ResetCaramel are shared by many of these paths to tear the
 * connection down and return to the title.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;

public class Bootstrap : CaramelBehaviour
{
	public CaramelController _ccprefab;

	/// <summary>
	/// The engine's real time at the pause; MaxValue marks "not paused". A resume with no recorded
	/// pause gives a negative span, so it never reaches the 600-second title reset.
	/// </summary>
	private float _pausedTime = float.MaxValue;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Exists reports whether a Bootstrap is currently
	/// alive.
	/// </summary>
	private static bool _exist = false;

	private static RijndaelManaged _Rijndael;

	private static MainLoading _mainLoading;

	private SystemLanguage _previousLanguage;

	/// <summary>
	/// Zero means the next undelivered-purchase error retries silently. One means the next such
	/// error resets the count and asks the player.
	/// </summary>
	public static int _retryDeliverCnt;

	public static Bootstrap instance
	{
		get;
		private set;
	}

	public static RijndaelManaged Rijndael
	{
		get
		{
			// The field is assigned before InitGenerateKey runs, so that method's own reads of
			// Rijndael find this instance instead of creating another.
			if (_Rijndael == null)
			{
				_Rijndael = new RijndaelManaged();
				InitGenerateKey();
			}
			return _Rijndael;
		}
	}

	/// <summary>
	/// Each call replaces the key and IV, so data encrypted earlier can no longer be decrypted with
	/// this instance.
	/// </summary>
	public static void InitGenerateKey()
	{
		Rijndael.GenerateKey();
		Rijndael.GenerateIV();
	}

	public static bool Exists()
	{
		return _exist;
	}

	public void Awake()
	{
		instance = this;
		_exist = true;
		Handheld.ClearShaderCache();
	}

	public static MainLoading mainLoading
	{
		get
		{
			// Unity's null test also catches a destroyed object, so a destroyed loader is looked
			// up again. The lookup tries a root object named main_loading, then a prefab instance
			// from Resources. If neither exists, it logs and returns null.
			if (!_mainLoading)
			{
				GameObject gameObject = GameObject.Find("/main_loading");
				if ((bool)gameObject)
				{
					_mainLoading = (MainLoading)gameObject.GetComponent(typeof(MainLoading));
				}
				else
				{
					gameObject = (Resources.Load("Prefabs/main_loading") as GameObject);
					if ((bool)gameObject)
					{
						gameObject = (UnityEngine.Object.Instantiate(gameObject) as GameObject);
						_mainLoading = (MainLoading)gameObject.GetComponent(typeof(MainLoading));
					}
					else
					{
						Logger.LogError("unable to find 'mainLoading'");
					}
				}
			}
			return _mainLoading;
		}
		private set
		{
			_mainLoading = value;
		}
	}

	private IEnumerator Start()
	{
		desc.SetLanguage(GlobalText.lang);
		if (Logger.WriteLogFile)
		{
			WriteLog.Start();
		}
		if (!mainLoading)
		{
			Logger.LogError("unable to find 'mainLoadingBrown'");
		}
		if ((bool)mainLoading)
		{
			mainLoading.transform.position = new Vector3(320f, 105f, -70f);
		}
		mainLoading.Verifying();
		Input.multiTouchEnabled = false;
		Logger.Log("LoinTimeTest >> Verifying");
		Stage.AdjustViewPortSize();
		AddHandler(ref caramel.OnPause, OnPause);
		AddHandler(ref caramel.OnResume, OnResume);
		AddHandler(ref caramel.OnJoinRoom, OnJoinRoom);
		AddHandler(ref caramel.OnError, OnError);
		FlavorHandler(ref caramel.OnFlavor, OnVersionWarning, "Warning.Version");
		ResetCaramel();
		if (controller._logLevel == 0)
		{
			Logger.Level = 0;
		}
		GameObject splash = GameObject.Find("/splash_level");
		splash.audio.volume = PlayerPrefs.GetFloat("effectVolume", 0.5f);
		splash.audio.Play();
		// Waits audio.time seconds, then polls every frame until the splash sound has finished.
		yield return new WaitForSeconds(splash.audio.time);
		while (splash.audio.isPlaying)
		{
			yield return null;
		}
		// Each scene is loaded additively and awaited before its root is looked up, so the objects
		// already in the scene stay loaded.
		AsyncOperation op = Application.LoadLevelAdditiveAsync("Lobby");
		yield return op;
		lobbyRoot = GameObject.Find("/Lobby");
		op = Application.LoadLevelAdditiveAsync("GAME");
		yield return op;
		yield return null;
		gameRoot = GameObject.Find("/Game");
		if ((bool)gameRoot)
		{
			// The game root starts hidden; GotoTitle later uses its activeSelf to tell whether
			// gameplay is showing.
			gameRoot.SetActive(false);
		}
		GameObject go = GameObject.Find("/Main Camera");
		if ((bool)go)
		{
			go.SetActive(false);
		}
		go = GameObject.Find("/Speaker");
		if (!go)
		{
			go = new GameObject("Speaker");
			// Awake is called by hand on the new Speaker right after AddComponent.
			go.AddComponent<Speaker>().Awake();
		}
		go = GameObject.Find("/splash_level");
		if ((bool)go)
		{
			UnityEngine.Object.Destroy(go);
		}
		go = GameObject.Find("/Lobby/title/splash");
		mainLoading.transform.position = new Vector3(320f, -835f, 90f);
		Application.targetFrameRate = 60;
		SwitchToLobby();
		mainLoading.ConnectingServer();
		LobbyControl.instance.OnEnterButtonClicked();
	}

	/// <summary>
	/// With an existing controller, this cancels restoring, disconnects, and replaces the flavors
	/// with the two disconnected and two loading flavors. Without one, it instantiates the
	/// controller prefab, loading it from Resources on first use.
	/// </summary>
	private void ResetCaramel()
	{
		if (Caramel._instance != null && (bool)Caramel._instance._controller)
		{
			caramel._controller.CancelRestoring();
			caramel.DisconnectAll();
			caramel.flavors.Clear();
			caramel.flavors.Add(Caramel.ActiveFlavor("Disconnected.Lobby"));
			caramel.flavors.Add(Caramel.ActiveFlavor("Disconnected.Room"));
			caramel.flavors.Add(Caramel.ActiveFlavor("Loading.First"));
			caramel.flavors.Add(Caramel.ActiveFlavor("Loading.Main"));
		}
		if (!caramel._controller)
		{
			if (!_ccprefab)
			{
				GameObject original = Resources.Load("Prefabs/Caramel Controller") as GameObject;
				_ccprefab = original.GetComponent<CaramelController>();
			}
			CaramelController caramelController = UnityEngine.Object.Instantiate(_ccprefab) as CaramelController;
			caramelController.name = "Caramel Controller";
		}
	}

	private LobbyControl lobby
	{
		get
		{
			return LobbyControl.instance;
		}
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			HandleEscape();
		}
	}

	private void HandleEscape()
	{
		// Escape acts only while the lobby is showing. An open yes/no dialog is closed first;
		// otherwise a quit confirmation appears.
		if ((bool)lobbyRoot && lobbyRoot.activeSelf)
		{
			GameObject gameObject = YesNoDialog.instance.gameObject;
			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
			else
			{
				ShowOkayDialog(desc.QuitGame, delegate
				{
					Application.Quit();
				}, null);
			}
		}
	}

	private void OnDestroy()
	{
		_exist = false;
		RemoveHandler(ref caramel.OnPause, OnPause);
		RemoveHandler(ref caramel.OnResume, OnResume);
		RemoveHandler(ref caramel.OnJoinRoom, OnJoinRoom);
		WriteLog.OnDestroy();
	}

	private void OnVersionWarning(Flavor f)
	{
		if (!f.gone)
		{
			// The URL is read only while the flavor is present; the dialog's OK action opens it.
			string url = (string)f["URL"];
			ShowOkayDialog(desc.ClientVersionWarning, delegate
			{
				Application.OpenURL(url);
			}, null);
		}
	}

	private void OnJoinRoom(Room room)
	{
		Logger.Log("OnJoinRoom");
	}

	private void OnPause()
	{
		Logger.Log("OnPause");
		// Language and time are saved so OnResume can reapply a changed language and measure the
		// pause.
		_previousLanguage = GlobalText.lang;
		_pausedTime = Time.realtimeSinceStartup;
		if ((bool)StageControl.instance)
		{
			StageControl.instance.Pause();
		}
	}

	private void OnResume()
	{
		Logger.Log("OnResume");
		if (_previousLanguage != GlobalText.lang)
		{
			desc.SetLanguage(GlobalText.lang);
			foreach (GlobalSprite sprite in GlobalSprite.instances)
			{
				if ((bool)sprite)
				{
					sprite.SetLanguage(GlobalText.lang);
				}
			}
			foreach (GlobalText text in GlobalText.instances)
			{
				if ((bool)text)
				{
					text.SetLanguage(GlobalText.lang);
				}
			}
		}
		// Example: a pause at 100 s and a resume at 750 s give 650, which goes to the title. A
		// resume at 399.9 s gives 299.9, which the cast passes to Scoreboard as 299.
		float elapsed = Time.realtimeSinceStartup - _pausedTime;
		if (elapsed >= 600f)
		{
			Logger.Log("elapsed.TotalSeconds >= 600 >>> GotoTitle");
			GotoTitle();
		}
		else if ((bool)Scoreboard.instance)
		{
			Scoreboard.instance.OnResume((int)elapsed);
		}
		_pausedTime = float.MaxValue;
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// A failing disconnect is logged and ignored so the rest of the reset still runs. Gameplay
	/// being visible leads to a full switch to the lobby title; otherwise only the lobby state
	/// changes.
	/// </summary>
	public void GotoTitle()
	{
		try
		{
			if (caramel != null && !caramel.HasFlavor("Disconnected.Lobby"))
			{
				caramel.DisconnectAll();
			}
		}
		catch (Exception ex)
		{
			Debug.LogWarning(ex.StackTrace);
			Debug.LogError(ex.Message);
		}
		if ((bool)controller)
		{
			controller.CancelRestoring();
		}
		Logger.LogWarning("Bootstrap.ResetCaramel");
		if ((bool)Scoreboard.instance)
		{
			Scoreboard.instance.ClearPendingPackets();
		}
		ResetCaramel();
		if ((bool)gameRoot && gameRoot.activeSelf)
		{
			SwitchToLobby(LobbyState.Title);
		}
		else if ((bool)LobbyControl.instance)
		{
			LobbyControl.instance.SetState(LobbyState.Title);
		}
		if ((bool)Speaker.instance)
		{
			Speaker.instance.Mute = false;
		}
		waiting = false;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Branches are tried in order: maintenance, server service pause, errors during a login
	/// attempt, errors while a restore is running, then per-domain handlers. Only the first match
	/// runs.
	/// </summary>
	private void OnError()
	{
		Logger.LogWarning(string.Format("OnError : {0}({1}), {2}, domain - {3},{4}", caramel.error, caramel.intError, caramel.errorDescription, caramel.errorDomain, caramel.errorMessage));
		if (caramel.error == Caramel.Error.NowInMaintenance)
		{
			string url = caramel.errorDescription;
			ShowOkayDialog(desc.NowInMaintenance, delegate
			{
				controller.LaunchWeb(desc.MaintenanceTitle, url);
			}, null);
			LobbyControl.instance.SetState(LobbyState.Title);
		}
		else if (caramel.errorDomain == Caramel.Domain.Server && caramel.intError == XDoraError.ServicePause)
		{
			// Both buttons share this action, so either choice disconnects and quits.
			Action no = delegate
			{
				caramel.DisconnectAll();
				LobbyControl.instance.SetState(LobbyState.Title);
				Application.Quit();
			};
			ShowOkayDialog(desc.NowInMaintenance, no, no);
		}
		else if (lobby.loginState == LoginState.Trying)
		{
			if (caramel.errorDomain == Caramel.Domain.XLO)
			{
				switch (caramel.intError)
				{
				// During login, this XLO code queues another enter click after 0.05 s unless one
				// is already queued. It then returns, skipping the error switch below.
				case 1118225:
					if (!lobby.IsInvoking("OnEnterButtonClicked"))
					{
						lobby.Invoke("OnEnterButtonClicked", 0.05f);
					}
					return;
				}
			}
			switch (caramel.error)
			{
			case Caramel.Error.LobbyAlreadyJoined:
				mainLoading.gameObject.SetActive(false);
				walkingBrown.gameObject.SetActive(false);
				LobbyControl.instance.SetState(LobbyState.Main);
				break;
			case Caramel.Error.LobbyMissingJoin:
				controller.CancelRestoring();
				waiting = false;
				break;
			default:
				// Example: domain 2 with error 4096 shows "Error Code '2'(1000)". Both buttons
				// return to the title.
				ShowErrDialog(desc.FailedToAccess, string.Format("Error Code '{0:X}'({1:X})", (int)caramel.errorDomain, caramel.intError), GotoTitle, GotoTitle);
				break;
			case Caramel.Error.ProtocolNotFound:
				break;
			case Caramel.Error.ClientVersionMismatch:
				SwitchToLobby(LobbyState.Title);
				ShowOkayDialog(desc.ClientVersionMismatch, delegate
				{
					Application.OpenURL(caramel.errorDescription);
				}, delegate
				{
					Application.Quit();
				});
				break;
			case Caramel.Error.PlatformNotAvailable:
				ShowOkayDialog(desc.PlatformNotAvailable, delegate
				{
					LobbyControl.instance.SetState(LobbyState.Title);
				}, delegate
				{
					LobbyControl.instance.SetState(LobbyState.Title);
				});
				break;
			case Caramel.Error.LoginCancelled:
				SwitchToLobby(LobbyState.Title);
				break;
			}
		}
		else if (controller.isRestoring)
		{
			Debug.Log("already try to restore connection.");
			// While restoring, only this XLO code acts by relaunching login; any other error is
			// just logged.
			if (caramel.errorDomain == Caramel.Domain.XLO && caramel.intError == 1118225)
			{
				controller.LaunchLogin();
			}
		}
		else
		{
			switch (caramel.errorDomain)
			{
			case Caramel.Domain.Caramel:
				OnCaramelError();
				break;
			case Caramel.Domain.Server:
				OnServerError();
				break;
			case Caramel.Domain.XLO:
				OnXloError();
				break;
			case Caramel.Domain.SILOS:
				OnSilosError();
				break;
			}
		}
	}

	/// <summary>
	/// Only code 5 is handled, by returning to the lobby title.
	/// </summary>
	private void OnSilosError()
	{
		switch (caramel.intError)
		{
		case 5:
			SwitchToLobby(LobbyState.Title);
			break;
		}
	}

	private void OnXloError()
	{
	}

	private void OnServerError()
	{
	}

	private void OnCaramelError()
	{
		switch (caramel.error)
		{
		case Caramel.Error.ForcedDisconnection:
			OnDisconnected();
			break;
		case Caramel.Error.LoginManualOnly:
		case Caramel.Error.LoginCancelled:
			SwitchToLobby(LobbyState.Title);
			break;
		case Caramel.Error.PurchaseFailed:
			Scoreboard.instance.savePurchaseLauncedProductID = string.Empty;
			break;
		case Caramel.Error.PurchaseUndelivered:
			Logger.Log("PurchaseUndelivered");
			// Example: a first failure sets the count to 1 and retries after one second. If that
			// retry fails, the count drops to 0 and a dialog appears, so the next failure retries
			// silently again.
			if (_retryDeliverCnt == 0)
			{
				_retryDeliverCnt++;
				Invoke("RetryDeliver", 1f);
				break;
			}
			_retryDeliverCnt = 0;
			ShowOkayDialog(desc.PurchaseUndelivered, delegate
			{
				// Without a joined lobby it connects first and delivers on success; a failed
				// connection does nothing.
				if (caramel.joinedLobby == null)
				{
					controller.TryConnect(delegate
					{
						controller.XShopDeliver();
					}, delegate
					{
					});
				}
				else
				{
					controller.XShopDeliver();
				}
			}, null);
			break;
		}
	}

	private void RetryDeliver()
	{
		controller.XShopDeliver();
	}

	private void OnDisconnected()
	{
		// When the lobby is disconnected but the room flavor is not set, the room join is
		// disconnected as well, before reconnecting with no callbacks.
		if (caramel.HasFlavor("Disconnected.Lobby") && !caramel.HasFlavor("Disconnected.Room"))
		{
			caramel.joinedRoom._join.Disconnect();
		}
		controller.TryConnect(null, null);
	}

	private void OnLogout()
	{
		SwitchToLobby(LobbyState.Title);
	}
}
