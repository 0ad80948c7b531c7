// The engine's part of the scenes: when SceneManager.sceneLoaded names a scene, it is built from
// the game's scripts the way its Unity scene file would be. Only what must be shared or shaped is
// wired by hand; Fill gives every other public field a new object.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Every method here runs inside sceneLoaded, after the old scene's objects are removed and while
/// log output is muted, so building prints nothing.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set after the first subscription, so a second Register call adds no second handler, which
	/// would build each scene twice.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (!registered)
			SceneManager.sceneLoaded += scene => Build(scene.name);
		registered = true;
	}

	/// <summary>
	/// The builder runs before Fill, so the links it sets are already non-null and Fill leaves them
	/// alone; a name with no case builds nothing, and the scene stays empty.
	/// </summary>
	static void Build(string scene)
	{
		switch (scene)
		{
			case "MainMenu": MainMenu(); break;
			case "MainScene": Club(); break;
			case "CafeLevel": Cafe(); break;
			case "Carnival": Carnival(); break;
			case "Court": Court(); break;
		}
		foreach (var script in Object.FindObjectsOfType<MonoBehaviour>().Where(s => IsGameScript(s.GetType())))
			Fill(script);
	}

	static bool IsGameScript(Type type) => type.Assembly == typeof(Move).Assembly;

	/// <summary>
	/// A GameObject field gets a new inactive object named after the field, a component field a new
	/// object with that component, a game-script field the scene's script of that type, and an array
	/// one element.
	/// </summary>
	static void Fill(MonoBehaviour script)
	{
		// Only fields that read null are set, so links wired by a builder stay; value-type fields
		// never read null and are untouched.
		foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
		{
			// An array field is built from its element type and wrapped in a one-element array;
			// for example, a GameObject[] field named panels gets an array holding one hidden
			// object named panels.
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			var value = Make(type, field.Name);
			if (field.FieldType.IsArray)
			{
				var array = Array.CreateInstance(type, 1);
				array.SetValue(value, 0);
				value = array;
			}
			field.SetValue(script, value);
		}
	}

	static object Make(Type type, string name)
	{
		// A linked script is looked up, never created: it is the first script of that type in the
		// scene, hidden ones included, or null when there is none.
		if (IsGameScript(type))
			return Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(type.IsInstanceOfType);
		// A plain GameObject is made inactive, so nothing on it runs until the game shows it.
		if (type == typeof(GameObject))
			return Hidden(name);
		// The Transform comes from the new object, because its constructor already adds one and
		// AddComponent would give it a second.
		if (typeof(Component).IsAssignableFrom(type))
			return type == typeof(Transform) ? new GameObject(name).transform : new GameObject(name).AddComponent(type);
		if (typeof(Object).IsAssignableFrom(type))
		{
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	static GameObject Obj(string name, params Type[] components)
	{
		var o = new GameObject(name);
		foreach (var type in components)
			o.AddComponent(type);
		return o;
	}

	/// <summary>
	/// Deactivated before any frame runs, so its components are neither awoken nor started until
	/// something shows it.
	/// </summary>
	static GameObject Hidden(string name, params Type[] components)
	{
		var o = Obj(name, components);
		o.SetActive(false);
		return o;
	}

	static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	static void MainMenu()
	{
		var menu = Add<MainMenu>("Menu");
		menu.coinToss = Add<AudioSource>("coinToss");
		menu.mMBg = Add<AudioSource>("mMBg");
		menu.mMBg.Play();
		menu.Player = Add<Animation>("Player");
		menu.Player.Play();
		Add<MainMenuCoinToss>("MenuCoin").tossSound = menu.coinToss;
		Add<Purchaser>("Shop");
		var options = Add<gameManager>("GameManager");
		options.audioSources = new[] { menu.coinToss.gameObject, menu.mMBg.gameObject };
		options.soundSlider = Add<Slider>("soundSlider");
		// Fill makes no listeners, so this line is the only link from the slider to the options,
		// and the changed value itself is not passed on.
		options.soundSlider.onValueChanged += value => options.OnSliderValueChanged();
		options.menuPanel = new GameObject("menuPanel");
		options.resetPanel = new GameObject("resetPanel");
		options.resetPanel.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// What the three venues share: the throw button, the coin under its camera rig, the goal's
	/// CheckBallPass, the game UI and the ads, with one score text for all.
	/// </summary>
	static Move Venue(GameObject goal)
	{
		Add<AdNetworkScript>("Ads");
		var coin = Hidden("Coin", typeof(Rigidbody), typeof(MeshCollider), typeof(AudioSource), typeof(FallingSound), typeof(Renderer));
		// The coin is parented under CameraRig, so its position is relative to the rig and it is
		// active only while the rig is.
		coin.transform.parent = new GameObject("CameraRig").transform;
		var inhandCoin = Obj("inhandCoin", typeof(Collider), typeof(Renderer), typeof(Animation));
		inhandCoin.tag = "Inhand Coin";

		var move = Obj("Move", typeof(Move), typeof(Image)).GetComponent<Move>();
		move.transform.position = new Vector3(400, 100, 0);
		move.body = coin.GetComponent<Rigidbody>();
		move.coin = coin;
		move.inhandCoin = inhandCoin;
		move.hand = Obj("hand", typeof(Animation));
		move.swipeHand = new GameObject("swipeHand");
		move.swipeText = new GameObject("swipeText");
		// This one Text also goes to CheckBallPass and GamePlayUI below, so all three write the
		// same score display.
		move.score = Add<Text>("score");
		move.watchTime = Add<Slider>("watchTime");
		move.watchTime.maxValue = 5;
		move.watchTime.value = 5;
		move.videoPanel = Hidden("videoPanel");

		// CheckBallPass goes on the caller's goal object, and Move keeps it as pass; it gets
		// Move's watch-time slider and video panel, so both scripts act on the same objects.
		var pass = move.pass = goal.AddComponent<CheckBallPass>();
		pass.score = move.score;
		pass.watchTime = move.watchTime;
		pass.videoPanel = move.videoPanel;
		pass.glass = new GameObject("glass");
		pass.thisClub = new GameObject("thisClub");
		pass.GreatText = Hidden("GreatText", typeof(Animation));
		pass.AwesomText = Hidden("AwesomText", typeof(Animation));
		pass.almostTherePannel = Hidden("almostTherePannel", typeof(Animation));
		pass.songBG = Add<AudioSource>("songBG");
		pass.songBG.Play();

		var ui = Add<GamePlayUI>("UI");
		ui.currScore = move.score;
		ui.highScore = pass.highscore = Add<Text>("highscore");
		ui.inHandCoin = inhandCoin.GetComponent<Renderer>();
		ui.throwhingCoin = coin.GetComponent<Renderer>();
		return move;
	}

	static Move Glass()
	{
		var move = Venue(Obj("Glass", typeof(AudioSource)));
		move.pass.gameObject.AddComponent<GlassHitSound>();
		return move;
	}

	/// <summary>
	/// Cafe and Carnival pass their venue's songBG, so the boo controller works on the same music
	/// source that CheckBallPass started.
	/// </summary>
	static void Boo(AudioSource song)
	{
		var boo = Add<BooControllerOtherThanClubLvl>("Boo");
		boo.song = song;
		boo.sittingGirl = Obj("sittingGirl", typeof(Animator));
		boo.standBy1 = Obj("standBy1", typeof(Animator));
		boo.standBy2 = Obj("standBy2", typeof(Animator));
	}

	static void Club()
	{
		var move = Glass();
		var boo = Add<BooTriggerControl>("Boo");
		boo.song = move.pass.songBG;
		boo.singer = (move.pass.singer = Add<Animator>("singer")).gameObject;
		boo.singer1 = (move.pass.singer1 = Add<Animator>("singer1")).gameObject;
		boo.sittingGirl = Obj("sittingGirl", typeof(Animator));
		Add<LightingManagement>("Lights");

		var flip = Add<CoinFlipTrigger>("HandTrigger");
		flip.inhandCoin = move.inhandCoin;
		flip.handFlipAnim = move.hand.GetComponent<Animation>();
		flip.coinFlipAnim = move.inhandCoin.GetComponent<Animation>();

		var bouncePad = new GameObject("BouncePad");
		bouncePad.transform.parent = Obj("BounceRoot", typeof(Animation)).transform;
		Add<playBounceAnim>("Bounce").transform.parent = bouncePad.transform;

		var old = Obj("ThrowOld", typeof(MoveOld), typeof(Image)).GetComponent<MoveOld>();
		old.transform.position = new Vector3(400, 100, 0);
		old.body = move.body;
	}

	static void Cafe()
	{
		Boo(Glass().pass.songBG);
		var waitress = Obj("Waitress", typeof(Animator), typeof(Collider), typeof(Waitress));
		waitress.tag = "Waitress";
		waitress.transform.rotation = Quaternion.Euler(0, 90, 0);
		var left = Add<WaiterssController>("LeftEnd");
		var right = Add<WaitressTrigger>("RightEnd");
		left.movingRight = true;
		// The two end triggers and the waitress point at one another both ways: each end knows the
		// other end, and Waitress holds both scripts, WT the right one and WC the left.
		left.waitress = right.waitress = waitress;
		left.otherTrigger = right.gameObject;
		right.otherTrigger = left.gameObject;
		left.wTrigger = waitress.GetComponent<Waitress>().WT = right;
		right.wC = waitress.GetComponent<Waitress>().WC = left;
	}

	/// <summary>
	/// The goal counts with CoinCheckForCarnival first; its CheckBallPass then shares every
	/// same-named object with it and tells Move that the throw scored.
	/// </summary>
	static void Carnival()
	{
		// CoinCheckForCarnival is added before Venue adds CheckBallPass, which makes it the goal's
		// first component, so messages sent to the goal reach it first.
		var goal = new GameObject("Goal");
		var check = goal.AddComponent<CoinCheckForCarnival>();
		var pass = Venue(goal).pass;
		Boo(pass.songBG);
		// Filled now, before the copy, so the check receives CheckBallPass's objects; otherwise
		// Build's later Fill would give each script new objects of its own.
		Fill(pass);
		// Every public field of CoinCheckForCarnival is copied from the CheckBallPass field of the
		// same name, so each of them must exist there by that name.
		foreach (var field in typeof(CoinCheckForCarnival).GetFields())
			field.SetValue(check, typeof(CheckBallPass).GetField(field.Name).GetValue(pass));

		// The second cup starts hidden, two units to the right; each cup names the other as its
		// next cup, and both share the goal and one water particle system.
		var cups = new[] { Add<CarnivalCupContrller>("Cup1"), Add<CarnivalCupContrller>("Cup2") };
		cups[1].transform.position = new Vector3(2, 0, 0);
		cups[1].gameObject.SetActive(false);
		var water = Add<ParticleSystem>("water");
		for (int i = 0; i < 2; i++)
		{
			cups[i].goalTirggerdeflt = goal;
			cups[i].selfTrigger = cups[i].gameObject;
			cups[i].nextCupTrigger = cups[1 - i].gameObject;
			cups[i].nextCupHandpointer = Hidden("handPointer" + (i + 1), typeof(Animation));
			cups[i].waterParticle = water;
		}
	}

	/// <summary>The crest menu and the basket: not named by the game's code, loaded with "load Court".</summary>
	static void Court()
	{
		var camera = Obj("MainCamera", typeof(Camera), typeof(AudioSource), typeof(SoundManager));
		camera.tag = "MainCamera";
		camera.GetComponent<SoundManager>().sounds = new[] { new AudioClip { name = "hover" }, new AudioClip { name = "click" } };
		var hud = Obj("HUD", typeof(Text), typeof(HUD));
		var menu = Obj("menuEntero", typeof(Animation));
		var content = new GameObject("contentMenu");
		// The player starts hidden, and FindWithTag finds only active objects, so a lookup by the
		// Player tag fails until the player is shown.
		var player = Hidden("Player", typeof(Collider));
		player.tag = "Player";
		var start = new GameObject("startPosition").transform;
		// Crest numbers run from 0 to 13 and from 20 to 23, 18 objects in all; below 20 the object
		// is named Crest, otherwise Button, so 5 gives Crest5 and 21 gives Button21.
		foreach (var escudo in Enumerable.Range(0, 14).Concat(Enumerable.Range(20, 4)))
		{
			var crest = Obj((escudo < 20 ? "Crest" : "Button") + escudo, typeof(Renderer), typeof(TeamSelection)).GetComponent<TeamSelection>();
			crest.escudo = escudo;
			crest.hud = hud;
			crest.player = player;
			crest.startPosition = start;
			crest.menuEntero = menu;
			crest.contentMenu = content;
		}

		var entry = Add<TriggerScore>("EntryTrigger");
		var scorer = Obj("ScoreTrigger", typeof(AudioSource), typeof(TriggerScore)).GetComponent<TriggerScore>();
		scorer.intTrigger = 1;
		scorer.scoreboard = Obj("Scoreboard", typeof(Text), typeof(Score));
		scorer.entraGo = entry.gameObject;
		scorer.limit = Obj("TwoPointZone", typeof(Limitation));
		scorer.hud = hud;
		Obj("Ball", typeof(Collider)).layer = 8;
	}
}
