// The start of the game outside Unity (the host's part, no more): it makes the objects of the first
// scene and of the "Lobby" and "GAME" levels under the names the code finds them by, with the real
// classes on them, fills the lists the code indexes, registers the prefabs the code loads and the
// message classes, and then stands in for the touch screen, the device and the game server: each
// line of its input is a command (see Command). Everything else is the engine stand-in's blank
// placeholder (Host.FillSerializedFields).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;
using XDR;

public static class Start
{
	static readonly Assembly game = typeof(Bootstrap).Assembly;
	static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
	static Dictionary<string, GameObject> made;
	static List<GameObject> roots;
	static List<GameObject> prefabs;
	static GameObject[] fairies, limitedFairies;
	// The device's language as the lang command leaves it for the next pause.
	static SystemLanguage language;

	/// <summary>
	/// Makes the scene and registers what the code loads; the frame loop then runs from
	/// Bootstrap.Start with the first command that lets time pass (wait), so that extras and
	/// settings can be given first.
	/// </summary>
	public static void Boot()
	{
		Host.Reset();
		ServerStandIn.Reset();
		language = Host.language;
		made = new Dictionary<string, GameObject>();
		roots = new List<GameObject>();
		prefabs = new List<GameObject>();

		// The objects whose classes the serialized fields take (the stand-in's fill gives each
		// field the object of its type made here). Objects of the kit's and engine's common types
		// (buttons, sprites, lists, cameras, sounds) are made after the fill, so that they do not
		// stand in for every field of their type.
		// The first scene.
		Add<Bootstrap>("/Bootstrap");
		Add<MainLoading>("/main_loading");
		Add<YesNoDialog>("/YesNoDialog");
		Add<LPUIManager>("/UI Manager");
		Add<Speaker>("/Speaker");
		Add<PortraitLoader>("/PortraitLoader");

		// The "Lobby" level: one page per LobbyState (the code indexes _states by it, pages 3 and
		// up holding the classes of their screens), one object per LoginState on the title page.
		LobbyControl lobby = Add<LobbyControl>("/Lobby");
		lobby._states = new List<GameObject>();
		foreach (LobbyState s in Enum.GetValues(typeof(LobbyState)))
		{
			while (lobby._states.Count <= (int)s)
				lobby._states.Add(null);
			GameObject page = Make("/Lobby/" + s.ToString().ToLower());
			page.SetActive(s == LobbyState.Title);
			lobby._states[(int)s] = page;
		}
		Add<ShopControl>("/Lobby/shop");
		Add<Settings>("/Lobby/settings");
		Add<Messages>("/Lobby/messages");
		Add<ProfilePopup>("/Lobby/profile");
		Add<FriendList>("/Lobby/friends");
		Add<RequestHeartList>("/Lobby/requestheart");
		lobby._login = new List<GameObject>();
		foreach (LoginState s in Enum.GetValues(typeof(LoginState)))
			lobby._login.Add(Make("/Lobby/title/login_" + s.ToString().ToLower()));
		lobby._mainBoard = Make("/Lobby/main/board").transform;
		lobby._hearts = Add<Hearts>("/Lobby/hpbar/hearts");

		// The popups live under /popups, where they go back when they close (their _popups) and
		// where the code finds the item panel by name.
		Add<ItemPurchasing>("/popups/ItemPurchasing");
		Add<RareItemPopup>("/popups/RareItemPopup");
		Add<AppearBossWifePopup>("/popups/AppearBossWifePopup");
		Add<HeartRefill>("/popups/HeartRefill");
		Add<NoticePopup>("/popups/NoticePopup");
		Add<Result>("/popups/Result");
		Add<NewRecord>("/popups/NewRecord");
		Add<RankingUp>("/popups/RankingUp");
		Add<Levelup>("/popups/Levelup");
		Add<UnlockNotice>("/popups/UnlockNotice");
		Add<GachaInfoPopup>("/popups/GachaInfoPopup");
		Transform popups = Make("/popups").transform;
		foreach (Component c in popups.GetComponentsInChildren<Component>(true))
		{
			FieldInfo f = c.GetType().GetField("_popups");
			if (f != null && f.FieldType == typeof(Transform))
				f.SetValue(c, popups);
		}
		lobby._popups = popups;

		// The "GAME" level.
		Add<StageControl>("/Game");
		Add<Stage>("/Game");
		// The Scoreboard relays the lobby's requests and runs its timers while /Game is hidden, so
		// it stands outside it.
		Add<Scoreboard>("/Scoreboard");
		Add<BossWifeMode>("/Game/BossWifeMode");

		// The prefabs the code loads with Resources.Load, each a blank object with the component
		// the code takes from it.
		Prefab<CaramelController>("Prefabs/Caramel Controller");
		Prefab<MainLoading>("Prefabs/main_loading");
		Prefab<Transform>("Prefabs/loading");
		Prefab<YesNoDialog>("Prefabs/YesNoDialog");
		Prefab<EventPopup>("Prefabs/EventPopup");
		Prefab<WelcombackRewardPopup>("Prefabs/WelcomebackRewardPopup");
		Prefab<LastWeekRankingList>("Prefabs/LastWeekRanking");
		Prefab<StickerMissionEvent>("Prefabs/MissionEventPopup");
		Prefab<RouletteGuide>("Prefabs/Roulette_Guide_2");
		// The fairies the scene's Fairys hold (two rows of four on the profile, one limited row).
		fairies = Assets("Fairys/fairy_", 8);
		limitedFairies = Assets("Fairys/limited_", 4);

		// The fonts of LPUIManager.InitFont (the Japanese font's material has the path of its text
		// asset).
		Resources.Register("Font/FOT-SeuratProN-B", new TextAsset(""));
		Resources.Register("Font/FOT-SeuratProN-B", new Material((Shader)null));
		Resources.Register("Font/rubrik-hd", new TextAsset(""));
		Resources.Register("Font/rubrik", new Material((Shader)null));

		Host.FillSerializedFields();

		// After the fill: the objects of common types, and the fill's placeholders put where the
		// code looks for them or wired as the scene wires them.
		Add<AudioSource>("/splash_level").clip = new AudioClip();
		Make("/loading");
		Add<Camera>("/Main Camera");
		Prefab<UIButton>("Prefabs/MissionEventBtn");
		lobby._splash.transform.parent = Make("/Lobby/title").transform;
		lobby._splash.name = "splash";
		lobby._rankingList.transform.parent = lobby._mainBoard;
		// The result's popups show on the main page; it hands the ranking list back to the board.
		lobby._result._main = lobby._states[(int)LobbyState.Main].transform;
		lobby._result._rankingList = lobby._rankingList.gameObject;
		lobby._inputblocker.transform.parent = popups;
		lobby._profilePopup._purchasePopup.transform.parent = popups;
		lobby._profilePopup._upgradePopup.transform.parent = popups;
		lobby._profilePopup._rewardPopup.transform.parent = popups;
		Wire(lobby._loginButton, lobby, "OnEnterButtonClicked");
		Wire(Child<UIButton>(lobby._shop, "close_button"), lobby, "OnCloseShopButtonClicked");
		Wire(lobby._noticePopup._exposeCheck, lobby._noticePopup, "OnExposeRadioClicked");
		Wire(Child<UIButton>(lobby._settings, "userno_button"), lobby._settings, "OnUserNoButtonClicked");
		List<GameObject> all = new List<GameObject>(roots);
		all.AddRange(prefabs);
		foreach (GameObject go in all)
		{
			foreach (Component c in go.GetComponentsInChildren<Component>(true))
				Lists(c);
		}

		// Every message class, by its id (LoadMessages looks them up there).
		foreach (Type type in game.GetTypes())
		{
			if (type.IsSubclassOf(typeof(IMessage)) && !type.IsAbstract && type.GetField("nMsgID", BindingFlags.Public | BindingFlags.Static) != null)
				CaramelBehaviour.AddProtocol(type);
		}

		// As a scene loads: every object is made before any wakes.
		foreach (GameObject root in roots)
			root.SetActive(true);

		// The sounds of Speaker's table (filled in its Awake, loaded from its Start on), each a
		// blank clip at "Audio/<file>".
		foreach (string file in ((SortedList<SoundTags, string>)typeof(Speaker).GetField("_tags", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Values)
		{
			AudioClip clip = new AudioClip();
			clip.name = file.Substring(file.LastIndexOf('/') + 1);
			Resources.Register("Audio/" + file, clip);
		}
	}

	#region scene

	static GameObject Make(string path)
	{
		GameObject go;
		if (made.TryGetValue(path, out go))
			return go;
		int slash = path.LastIndexOf('/');
		go = new GameObject(path.Substring(slash + 1));
		if (slash > 0)
			go.transform.parent = Make(path.Substring(0, slash)).transform;
		else
		{
			// Roots stay inactive until the whole scene is made (Boot wakes them).
			go.SetActive(false);
			roots.Add(go);
		}
		made[path] = go;
		return go;
	}

	static T Add<T>(string path) where T : Component
	{
		GameObject go = Make(path);
		T c = go.GetComponent<T>();
		return c ? c : go.AddComponent<T>();
	}

	// As the scene wires a button: a tap calls that method of the script.
	static void Wire(AutoSpriteControlBase button, MonoBehaviour script, string method)
	{
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
	}

	static void Prefab<T>(string path) where T : Component
	{
		// Registered first, so that it is an asset, which never wakes.
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		Resources.Register(path, go);
		if (!go.GetComponent<T>())
			go.AddComponent<T>();
		prefabs.Add(go);
	}

	// count new children of c named name_0, name_1, ..., each with a T.
	static T[] Children<T>(Component c, string name, int count) where T : Component
	{
		T[] children = new T[count];
		for (int i = 0; i < count; ++i)
		{
			GameObject go = new GameObject(name + "_" + i);
			go.transform.parent = c.transform;
			children[i] = go.AddComponent<T>();
		}
		return children;
	}

	// A new child of c with that name (the code finds it with FindChild).
	static T Child<T>(Component c, string name) where T : Component
	{
		Transform found = c.transform.FindChild(name);
		if (found)
			return found.GetComponent<T>() ? found.GetComponent<T>() : found.gameObject.AddComponent<T>();
		GameObject go = new GameObject(name);
		go.transform.parent = c.transform;
		return go.AddComponent<T>();
	}

	// A prefab that the scene references and the code does not load by path: a blank asset with a T.
	static T Asset<T>(string path) where T : Component
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		Resources.Register(path, go);
		return go.AddComponent<T>();
	}

	// count prefabs that the scene references and the code does not load by path: blank assets.
	static GameObject[] Assets(string path, int count)
	{
		GameObject[] assets = new GameObject[count];
		for (int i = 0; i < count; ++i)
		{
			assets[i] = new GameObject(path.Substring(path.LastIndexOf('/') + 1) + i);
			Resources.Register(path + i, assets[i]);
		}
		return assets;
	}

	static void Fairies(Fairys f)
	{
		f._fairys = fairies;
		f._limitedfairys = limitedFairies;
	}

	// A row of fairies on the profile: a FairyGroup of four decks, each with its lock (upgrade or
	// buy), open and equip buttons.
	static void Decks(GameObject row, string lockMethod)
	{
		FairyGroup g = row.AddComponent<FairyGroup>();
		g._fairyBG = Child<PackedSprite>(g, "_fairyBG");
		g._fairyDeck = Children<FairyDeck>(g, "_fairyDeck", ProfilePopup.FAIRY_GROUP_CNT);
		foreach (FairyDeck d in g._fairyDeck)
		{
			d._fairyLock = Child<UIButton>(d, "_fairyLock");
			d._fairyOpen = Child<UIButton>(d, "_fairyOpen");
			d._equipBtn = Child<UIStateToggleBtn>(d, "_equipBtn");
			Wire(d._fairyLock, d, lockMethod);
			Wire(d._equipBtn, d, "OnEquipFairyButtonClicked");
		}
	}

	/// <summary>
	/// The lists and arrays the code indexes get as many elements as it indexes, the children it
	/// finds by name are made; every other list or array field left null becomes empty, so that the
	/// code's loops over them run.
	/// </summary>
	static void Lists(Component c)
	{
		if (c is StageControl)
		{
			StageControl s = (StageControl)c;
			s._commonAnim = Children<PackedSprite>(c, "_commonAnim", (int)StageControl.CommonAnimType.MAX);
			s._moonAnim = Children<PackedSprite>(c, "_moonAnim", (int)StageControl.CharacterAnimType.MAX);
			s._gmAnim = Children<PackedSprite>(c, "_gmAnim", (int)StageControl.CharacterAnimType.MAX);
			s._loveAnim = Children<PackedSprite>(c, "_loveAnim", (int)StageControl.CharacterAnimType.MAX);
			s._timerGauge.filledLayers = Children<PackedSprite>(s._timerGauge, "filledLayers", 2);
			Wire(s._pauseButton, s, "Pause");
		}
		else if (c is BossWifeMode)
		{
			// The bonus stage's sprites that play their own animation, the heart that flies to the
			// boss's wife and the hit effect it spawns.
			BossWifeMode b = (BossWifeMode)c;
			b._boardPaint = Children<PackedSprite>(c, "_boardPaint", 2);
			foreach (Component a in new Component[] { b._surpriseGift, b._surpriseGiftBack, b._surpriseText, b._warningLabel,
				b._revivalGo, b._versusAni, b._sexybossHeart, b._sexybossHeartAni, b._bosswifeHeart.transform })
				a.gameObject.AddComponent<Animation>().clip = new AnimationClip();
			b._bossWifeLove.AddComponent<ParticleEmitter>();
		}
		else if (c is Hearts)
		{
			Hearts h = (Hearts)c;
			h._sprites = Children<PackedSprite>(c, "_sprites", 5);
			// Each heart pops with its own animation when it fills.
			foreach (PackedSprite s in h._sprites)
				s.gameObject.AddComponent<Animation>().clip = new AnimationClip();
			Child<Animation>(h._radiation, "heart").clip = new AnimationClip();
			if (!h._radiation.GetComponent<Animation>())
				h._radiation.gameObject.AddComponent<Animation>();
		}
		else if (c is LobbyControl)
			Child<Animation>(((LobbyControl)c)._heartRadiation, "heart").clip = new AnimationClip();
		else if (c is RouletteTable)
		{
			RouletteTable r = (RouletteTable)c;
			r._rouletteBoardNumber = Children<SpriteText>(c, "_rouletteBoardNumber", 9);
			r._halo.gameObject.AddComponent<Animation>();
			foreach (Component a in new Component[] { r._title, r._arrowSpinningAni, r._arrowResultAni, r._resultScoreNum })
				a.gameObject.AddComponent<Animation>().clip = new AnimationClip();
			// Each of the bulbs, their root too, is a sprite.
			r._bulbs.AddComponent<PackedSprite>();
		}
		else if (c is LuckyRoulettePopup)
		{
			LuckyRoulettePopup l = (LuckyRoulettePopup)c;
			l._rouletteBoardNumber = Children<SpriteText>(c, "_rouletteBoardNumber", 7);
			l._rouletteIcon = Children<PackedSprite>(c, "_rouletteIcon", 7);
		}
		else if (c is StickerMissionEvent)
		{
			StickerMissionEvent m = (StickerMissionEvent)c;
			m._btnRubyLabel = Children<GlobalSprite>(c, "_btnRubyLabel", 2);
			m._btnStampLabel = Children<GlobalSprite>(c, "_btnStampLabel", 2);
			Wire(m._btnRuby, m, "OnRubyButtonClicked");
			Wire(m._btnStamp, m, "OnStickerDownloadClicked");
		}
		else if (c is SlotMachine)
		{
			SlotMachine m = (SlotMachine)c;
			Child<PackedSprite>(m._gatchaItem, "count");
			m._fragments = Children<PackedSprite>(c, "_fragments", m._settlePositions.Length);
			m._lightballs = Children<Sprite>(c, "_lightballs", 1);
			m._blurMaterial = new Material((Shader)null);
			m._halo.gameObject.AddComponent<Animation>().clip = new AnimationClip();
		}
		else if (c is Result)
		{
			Result r = (Result)c;
			Child<GlobalSprite>(r._restartButton, "label");
			// The stars of the reward effect play their animations.
			r._expStar.gameObject.AddComponent<Animation>().clip = new AnimationClip();
			r._expStarEmitter.gameObject.AddComponent<Animation>().clip = new AnimationClip();
		}
		else if (c is NoticePopup)
			Child<GlobalText>(((NoticePopup)c)._exposeCheck, "description");
		else if (c is LuckyBagEventPopup)
			((LuckyBagEventPopup)c)._halo.AddComponent<Animation>().clip = new AnimationClip();
		else if (c is Fairys)
			Fairies((Fairys)c);
		else if (c is ProfilePopup)
			((ProfilePopup)c)._beanBonusEff.AddComponent<Animation>();
		else if (c is FairyGroupListItem)
		{
			FairyGroupListItem g = (FairyGroupListItem)c;
			g._selectFairy = new AnimationClip();
			g._myFairyMark.gameObject.AddComponent<Animation>();
			Fairies(g._fairys.AddComponent<Fairys>());
			Decks(g._fairyGroup, "OnUpgradeFairyButtonClicked");
			Decks(g._limitedFairyGroup, "OnPurchaseFairyButtonClicked");
		}
		else if (c is FairyUpgradePopup)
		{
			FairyUpgradePopup u = (FairyUpgradePopup)c;
			u._halo.AddComponent<Animation>();
			u._BG.gameObject.AddComponent<Animation>();
			Animation a = u._upgradeFairy.gameObject.AddComponent<Animation>();
			a.AddClip(new AnimationClip(), "pet_fiesta_select");
			a.AddClip(new AnimationClip(), "up n down");
		}
		else if (c is EventPopup)
			((EventPopup)c)._message = Children<SpriteText>(c, "_message", 1);
		else if (c is ItemPurchasing)
		{
			ItemPurchasing p = (ItemPurchasing)c;
			p._itemButtons = Children<UIStateToggleBtn>(c, "_itemButtons", 5);
			p._itemCounts = Children<SpriteText>(c, "_itemCounts", 5);
			foreach (UIStateToggleBtn b in p._itemButtons)
				Wire(b, p, "OnItemButtonClicked");
		}
		else if (c is Stage)
		{
			// The round's pools, by the indices Jewel and Scoreboard acquire: the jewel, its effect
			// sprites, the sexy boss's effect with its particles, the coin block's burst; the
			// score labels.
			Stage s = (Stage)c;
			s._flyweights._prefabs = new UnityEngine.Object[12];
			for (int i = 0; i < 11; ++i)
				s._flyweights._prefabs[i] = Asset<PackedSprite>("Stage/flyweight_" + i);
			PackedSprite jewel = (PackedSprite)s._flyweights._prefabs[0];
			s._flyweights._prefabs[0] = jewel.gameObject.AddComponent<Jewel>();
			PackedSprite sexyBoss = (PackedSprite)s._flyweights._prefabs[9];
			sexyBoss.gameObject.AddComponent<Animation>().clip = new AnimationClip();
			Child<ParticleEmitter>(sexyBoss, "particle");
			s._flyweights._prefabs[11] = Asset<ParticleSystem>("Stage/flyweight_11").gameObject;
			s._hyperEffects._prefabs = new UnityEngine.Object[6];
			s._hyperEffects._prefabs[2] = Asset<SpriteText>("Stage/hypereffect_2").gameObject;
			s._hyperEffects._prefabs[5] = Asset<SpriteText>("Stage/hypereffect_5").gameObject;
		}
		else if (c is Scoreboard)
			((Scoreboard)c)._combolabel.gameObject.AddComponent<Animation>().clip = new AnimationClip();

		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
				continue;
			if (f.GetValue(c) != null)
				continue;
			if (f.FieldType.IsArray)
				f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
				f.SetValue(c, Activator.CreateInstance(f.FieldType));
		}
	}

	#endregion

	#region commands

	/// <summary>
	/// One command, answered with what it prints (null for nothing):
	/// tap &lt;path&gt; [&lt;method&gt;] - taps the button at the path, or the button wired to that
	///   method of the object at the path;
	/// recv &lt;MessageClass&gt; &lt;json&gt; - the server sends that message (json of its public fields);
	/// extra &lt;MessageClass&gt; &lt;json&gt; - a message the lobby hands over at join;
	/// error &lt;Caramel.Error&gt; [&lt;intError&gt; &lt;Domain&gt;] [&lt;description&gt;] - the library raises an error;
	/// show [&lt;path&gt;] - path and text of each visible SpriteText (under the path);
	/// wait &lt;seconds&gt; - runs frames for that long in stand-in time;
	/// move &lt;col&gt; &lt;row&gt; &lt;up|down|left|right&gt; - the player's move on the round's board, as a touch;
	/// pause &lt;seconds&gt; - the app goes to the background for that long, then comes back;
	/// key escape - the device's back key;
	/// slide &lt;path&gt; &lt;value&gt; - the slider at the path dragged to the value (0..1);
	/// lang &lt;SystemLanguage&gt; - the device's language: before the first frame the start-up one,
	///   else the one it changes to during the next pause;
	/// warn &lt;url&gt; - the sign-in warns of a new version at that page;
	/// nolobby on|off - the server offers no lobby, or offers it again;
	/// board - the round's board, a row a line, each cell's kind.
	/// A name in a path may take the index of its same-named siblings, as show prints it: name[1].
	/// </summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return null;
		switch (words[0])
		{
		case "tap":
			Tap(Find(words[1]), words.Length > 2 ? words[2] : null);
			return null;
		case "recv":
			ServerStandIn.Send(Message(words[1], words.Length > 2 ? words[2] : "{}"));
			return null;
		case "extra":
			ServerStandIn.AddExtra(Message(words[1], words.Length > 2 ? words[2] : "{}"));
			return null;
		case "error":
			Error(line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
			return null;
		case "show":
			return Show(words.Length > 1 ? words[1] : null);
		case "wait":
			Host.Run(Number(words[1]));
			return null;
		case "move":
			Move(line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
			return null;
		case "pause":
			Host.Background(Number(words[1]), language);
			return null;
		case "key":
			if (words[1] != "escape")
				throw new ArgumentException("unknown key: " + words[1]);
			Host.KeyUp(KeyCode.Escape);
			Host.Frame();
			return null;
		case "slide":
			string[] slide = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			Find(slide[1]).GetComponent<UISlider>().Drag(Number(slide[2]));
			return null;
		case "lang":
			language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), words[1]);
			if (Time.frameCount == 0)
				Host.language = language;
			return null;
		case "warn":
			ServerStandIn.WarnVersion(words[1]);
			return null;
		case "nolobby":
			ServerStandIn.offerNoLobby = words[1] == "on";
			return null;
		case "board":
			return Board();
		}
		throw new ArgumentException("unknown command: " + line);
	}

	static float Number(string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}

	// The active object at the path, each name taking the index among its active same-named
	// siblings that it carries ("FairyGroup[1]"), the first without one.
	static GameObject Find(string path)
	{
		Transform t = null;
		foreach (string part in path.Trim('/').Split('/'))
		{
			string name = part;
			int index = 0;
			int open = part.LastIndexOf('[');
			if (part.EndsWith("]") && open > 0 && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out index))
				name = part.Substring(0, open);
			List<Transform> named = Named(t, name);
			if (index >= named.Count)
				throw new ArgumentException("no active object at " + path);
			t = named[index];
		}
		return t.gameObject;
	}

	// The active children of parent (the active roots without one) that bear the name, in order.
	static List<Transform> Named(Transform parent, string name)
	{
		List<Transform> named = new List<Transform>();
		if (parent)
		{
			foreach (Transform child in parent)
				if (child.name == name && child.gameObject.activeInHierarchy)
					named.Add(child);
		}
		else
		{
			foreach (GameObject root in Roots())
				if (root.name == name)
					named.Add(root.transform);
		}
		return named;
	}

	// The button at the path; with a method, a button of the scene wired to that method of the
	// object at the path, or, where the scene has none, that method called as such a button would.
	static void Tap(GameObject go, string method)
	{
		if (method == null)
		{
			AutoSpriteControlBase control = go.GetComponent<AutoSpriteControlBase>();
			if (!control)
				throw new ArgumentException("no button at " + Path(go.transform));
			Host.Tap(control.transform.position, control.Tap);
			return;
		}
		foreach (GameObject root in Roots())
		{
			foreach (AutoSpriteControlBase control in root.GetComponentsInChildren<AutoSpriteControlBase>())
			{
				if (control.scriptWithMethodToInvoke && control.scriptWithMethodToInvoke.gameObject == go && control.methodToInvoke == method)
				{
					Host.Tap(control.transform.position, control.Tap);
					return;
				}
			}
		}
		foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>())
		{
			if (script.gameObject != go)
				continue;
			for (Type t = script.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(script, null);
					return;
				}
			}
		}
		throw new ArgumentException("no method " + method + " at " + Path(go.transform));
	}

	// A message of the game's class of that name, its public fields (nested messages and lists of
	// them too) read from json.
	static IMessage Message(string name, string text)
	{
		Type type = game.GetType(name);
		if (type == null || !type.IsSubclassOf(typeof(IMessage)))
			throw new ArgumentException("no message class " + name);
		return (IMessage)JsonSerializer.Deserialize(text, type, json);
	}

	// error <Caramel.Error> [<intError> <Domain>] [<description>]
	static void Error(string[] words)
	{
		Caramel.Error error = (Caramel.Error)Enum.Parse(typeof(Caramel.Error), words[1]);
		int code;
		Caramel.Domain domain;
		if (words.Length > 3 && int.TryParse(words[2], out code) && Enum.TryParse(words[3], out domain))
			ServerStandIn.RaiseError(code, domain, string.Join(" ", words, 4, words.Length - 4));
		else
			ServerStandIn.RaiseError(error, string.Join(" ", words, 2, words.Length - 2));
	}

	// The path and text of each visible text under the path (the whole scene without one), the
	// kit's SpriteText and the native plug-in's DynamicText, in hierarchy order; a text is visible
	// when its object is active and it is not hidden.
	static string Show(string path)
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject root in path == null ? Roots() : new List<GameObject> { Find(path) })
		{
			foreach (Component c in root.GetComponentsInChildren<Component>(false))
			{
				SpriteText t = c as SpriteText;
				DynamicText d = c as DynamicText;
				if (t ? !t.IsHidden() && !string.IsNullOrEmpty(t.Text) : d && !d.IsHidden() && !string.IsNullOrEmpty(d.Text))
					text.Append(Path(c.transform)).Append(": ").Append(t ? t.Text : d.Text).Append('\n');
			}
		}
		return text.ToString().TrimEnd('\n');
	}

	// The active roots of the scene, in the order the stand-in keeps its objects (it has no public
	// list of them).
	static List<GameObject> Roots()
	{
		List<GameObject> all = (List<GameObject>)typeof(GameObject).GetField("all", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		return all.FindAll(go => go && !go.transform.parent && go.activeInHierarchy);
	}

	// The path of the object, a name shared by active siblings with its index among them.
	static string Path(Transform t)
	{
		List<Transform> named = Named(t.parent, t.name);
		string name = named.Count > 1 ? t.name + "[" + named.IndexOf(t) + "]" : t.name;
		return t.parent ? Path(t.parent) + "/" + name : "/" + name;
	}

	// The round's board, a row a line from the top, each cell's kind in its column (as move takes
	// them), "." where no jewel has landed.
	static string Board()
	{
		StringBuilder text = new StringBuilder();
		for (int y = 0; y < Stage.ROW; ++y)
		{
			string row = y + ":";
			for (int x = 0; x < Stage.COLUMN; ++x)
			{
				Jewel j = Jewel.board[x, y];
				row += " " + (j && j.landed ? j.category.ToString() : ".").PadRight(14);
			}
			text.Append(row.TrimEnd()).Append('\n');
		}
		return text.ToString().TrimEnd('\n');
	}

	// move <col> <row> <dir>: a touch begins on the jewel at (col, row), moves onto its neighbour in
	// that direction (up is the row above) and ends there, a frame each.
	static void Move(string[] words)
	{
		int x = int.Parse(words[1]), y = int.Parse(words[2]);
		int nx = x, ny = y;
		switch (words[3])
		{
		case "up": --ny; break;
		case "down": ++ny; break;
		case "left": --nx; break;
		case "right": ++nx; break;
		default: throw new ArgumentException("unknown direction: " + words[3]);
		}
		Vector3 o = Stage.instance.transform.position;
		Vector3 from = o + Jewel.Position(x, y), to = o + Jewel.Position(nx, ny);
		Host.AddTouch(new Touch { phase = TouchPhase.Began, position = from });
		Host.Frame();
		Host.AddTouch(new Touch { phase = TouchPhase.Moved, position = to });
		Host.Frame();
		Host.AddTouch(new Touch { phase = TouchPhase.Ended, position = to });
		Host.Frame();
	}

	#endregion
}
