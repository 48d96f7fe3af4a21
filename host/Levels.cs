// The levels and prefabs as Unity's scenes and build settings would hold them: each builder makes
// the objects the jobs need and sets their inspector values; art is blank named textures, and
// animation clips carry only their lengths.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Caches one texture per name, so every Tex call with the same name returns the same object;
	/// Register clears it, so textures made before a later Register are not reused.
	/// </summary>
	static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Caches one clip per name through Sound, as textures does through Tex; Register clears it
	/// too.
	/// </summary>
	static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
	/// <summary>
	/// Holds what Engine.Prefab returns for "NetPlayer"; BuildMenu gives it to
	/// NetworkManager.Player, so Prefabs must have run before the menu is built.
	/// </summary>
	static GameObject playerPrefab;
	/// <summary>The buildings WeaponSystem places: its field names and the prefab each places.</summary>
	static readonly string[,] kinds = { { "BArrow", "BArrow" }, { "BasicFire", "BasicFire" }, { "Wall", "Wall1" }, { "Wall2", "Wall2" }, { "Trap", "Trap1" }, { "Bench", "Bench" }, { "Table", "Table" }, { "Stool", "Stool" }, { "StoneWall", "StoneWall" }, { "Shack", "Shack" }, { "Roof", "Roof" } };
	/// <summary>
	/// BuildPlayer copies this into each RigidController.mobile, so it must be set before any level
	/// or the NetPlayer prefab is built; Host sets it from --mobile before calling Register.
	/// </summary>
	public static bool mobile;
	/// <summary>The multiplayer level, NetworkManager.MatchMap[0].</summary>
	public const string Match = "Island";

	/// <summary>Registers the levels in build order ("Menu" is index 0) and the prefabs.</summary>
	public static void Register()
	{
		// Clearing here makes a second Register start with fresh textures and clips instead of
		// ones tied to objects built earlier.
		textures.Clear();
		clips.Clear();
		Engine.RegisterLevel("Menu", BuildMenu);
		Engine.RegisterLevel("The World", BuildWorld);
		Engine.RegisterLevel(Match, BuildIsland);
		// Prefabs runs after the levels are registered but before any is loaded, because the level
		// builders call FindPrefab and read playerPrefab.
		Prefabs();
	}

	/// <summary>
	/// Creates a blank 1x1 texture named after the key on first use. For example, Tex("Null") in
	/// BuildPlayer gives Inventory.NullTexture and WeaponSystem.NullText the same object.
	/// </summary>
	public static Texture2D Tex(string name)
	{
		Texture2D t;
		if (!textures.TryGetValue(name, out t))
		{
			t = new Texture2D(1, 1);
			t.name = name;
			textures[name] = t;
		}
		return t;
	}

	static AudioClip Sound(string name)
	{
		AudioClip c;
		if (!clips.TryGetValue(name, out c))
		{
			c = new AudioClip();
			c.name = name;
			clips[name] = c;
		}
		return c;
	}

	/// <summary>
	/// The position is a world position, and it is set after parenting. Children given the player's
	/// position therefore sit at the same point as the player, and a null parent leaves the object
	/// at the scene root.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, string tag, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Every script the levels add goes through Engine.Serialized, and its result is what the
	/// caller receives.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component
	{
		return Engine.Serialized(go.AddComponent<T>());
	}

	/// <summary>
	/// Returns the collider so callers can still move its center or disable it, as Scenery does for
	/// the tree.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Arguments alternate name and length. Each length must be a float literal, because unboxing
	/// an int or double to float throws InvalidCastException, and an odd count throws at i + 1.
	/// Each clip is added under its own name so Play("DownCam") finds it.
	/// </summary>
	static Animation Clips(GameObject go, params object[] nameLength)
	{
		Animation anim = go.AddComponent<Animation>();
		for (int i = 0; i < nameLength.Length; i += 2)
		{
			AnimationClip clip = new AnimationClip();
			clip.name = (string)nameLength[i];
			clip.length = (float)nameLength[i + 1];
			anim.AddClip(clip, clip.name);
		}
		return anim;
	}

	/// <summary>
	/// Each call makes a new skin, so the five NetworkManager skins are separate objects.
	/// </summary>
	static GUISkin Skin()
	{
		return new GUISkin();
	}

	/// <summary>The placed structures, the dropped logs and meat, and the hit particles.</summary>
	static void Prefabs()
	{
		// These are all the second-column names in kinds except Trap1, which has its own builder
		// below. Each gets its name as its tag and a solid 1x1x1 box.
		foreach (string tag in new[] { "Stool", "Table", "Wall1", "Wall2", "BasicFire", "Bench", "Roof", "Shack", "StoneWall", "BArrow" })
		{
			// Each lambda captures its own copy of the name, so every prefab is built with its own
			// tag.
			string structure = tag;
			Engine.Prefab(structure, () =>
			{
				GameObject go = Obj(structure, Vector3.zero, structure, null);
				Box(go, new Vector3(1f, 1f, 1f), false);
				return go;
			});
		}
		// The root carries the animation and the tag Trap1. The damage lives on the trigger child
		// Spikes, a 2x1x2 box with its own NetworkView.
		Engine.Prefab("Trap1", () =>
		{
			GameObject go = Obj("Trap1", Vector3.zero, "Trap1", null);
			Clips(go, "C4D Animation Take", 1f);
			GameObject spikes = Obj("Spikes", Vector3.zero, "Untagged", go.transform);
			Box(spikes, new Vector3(2f, 1f, 2f), true);
			spikes.AddComponent<NetworkView>();
			Add<TrapDamage>(spikes);
			return go;
		});
		// Shaped like the Wood pile in Scenery: a CanGet trigger whose GetItem gives Wood, 3 of
		// it. Tree.TreeSpawn points here.
		Engine.Prefab("Log", () =>
		{
			GameObject go = Obj("Log", Vector3.zero, "CanGet", null);
			Box(go, new Vector3(3f, 1f, 3f), true);
			go.AddComponent<NetworkView>();
			GetItem item = Add<GetItem>(go);
			item.ItemName = "Wood";
			item.howmanyhave = 3;
			return go;
		});
		// Hit particles are empty objects whose Destroy script has a 1-second timer; WeaponSystem
		// gets them by these names.
		foreach (string particle in new[] { "BloodP", "StoneP", "WoodP" })
		{
			string name = particle;
			Engine.Prefab(name, () =>
			{
				GameObject go = Obj(name, Vector3.zero, "Untagged", null);
				Add<Destroy>(go).timer = 1f;
				return go;
			});
		}
		// Registered last, after every prefab its builder looks up by name through BuildPlayer and
		// Scenery.
		playerPrefab = Engine.Prefab("NetPlayer", NetPlayer);
	}

	/// <summary>
	/// Needs alternate name and int count, up to four pairs; a fifth pair throws at names[4]. For
	/// example, StoneAxe with "Wood", 2, "Stone", 3 gives Need1 Wood/2, Need2 Stone/3, and Need3
	/// and Need4 empty with 0.
	/// </summary>
	static Craft Recipe(string key, string texture, float made, bool stack, bool tool, float hpdamage, params object[] needs)
	{
		Craft c = new Craft();
		c.Img = Tex(texture);
		c.Name = key;
		c.Active = key;
		c.Type = key;
		c.Made = made;
		c.canhowmany = stack;
		c.canGetDamage = tool;
		c.hpdamage = hpdamage;
		c.howmany = 1;
		string[] names = { string.Empty, string.Empty, string.Empty, string.Empty };
		int[] counts = new int[4];
		for (int i = 0; i < needs.Length; i += 2)
		{
			names[i / 2] = (string)needs[i];
			counts[i / 2] = (int)needs[i + 1];
		}
		c.Need1 = names[0];
		c.Need2 = names[1];
		c.Need3 = names[2];
		c.Need4 = names[3];
		c.HowManyNeed1 = counts[0];
		c.HowManyNeed2 = counts[1];
		c.HowManyNeed3 = counts[2];
		c.HowManyNeed4 = counts[3];
		c.About = string.Empty;
		return c;
	}

	static Craftform Form(string name, string texture, params Craft[] crafts)
	{
		Craftform f = new Craftform();
		f.Name = name;
		f.Img = Tex(texture);
		f.Crafts = crafts;
		return f;
	}

	/// <summary>The recipes: tools, buildings, then one form for each tool head.</summary>
	static Craftform[] Recipes()
	{
		// Order matters to the inventory's form array: tools first, then buildings, then one
		// single-recipe form per iron head. Only the head forms carry names, and the iron tools
		// need those heads.
		return new[]
		{
			Form(string.Empty, "ToolsForm",
				Recipe("StoneAxe", "StoneAxeImg", 5f, false, true, 5f, "Wood", 2, "Stone", 3),
				Recipe("IronAxe", "IronAxeImg", 10f, false, true, 8f, "Wood", 2, "AxeHead", 1),
				Recipe("StoneHummer", "StoneHummerImg", 5f, false, true, 6f, "Wood", 2, "Stone", 4),
				Recipe("IronHummer", "IronHummerImg", 10f, false, true, 10f, "Wood", 2, "HummerHead", 1),
				Recipe("StonePick", "StonePickImg", 5f, false, true, 4f, "Wood", 2, "Stone", 3),
				Recipe("IronPick", "IronPickImg", 10f, false, true, 7f, "Wood", 2, "PickHead", 1),
				Recipe("Torch", "TorchImg", 3f, false, true, 3f, "Wood", 1, "Coal", 1)),
			Form(string.Empty, "BuildingsForm",
				Recipe("BasicFire", "BasicFireImg", 5f, true, false, 0f, "Wood", 3, "Stone", 2),
				Recipe("Wall", "WallImg", 5f, true, false, 0f, "Wood", 4),
				Recipe("Wall2", "Wall2Img", 5f, true, false, 0f, "Wood", 5),
				Recipe("Trap", "TrapImg", 5f, true, false, 0f, "Wood", 2, "Iron", 2),
				Recipe("Stool", "StoolImg", 5f, true, false, 0f, "Wood", 2),
				Recipe("Table", "TableImg", 5f, true, false, 0f, "Wood", 3),
				Recipe("Bench", "BenchImg", 5f, true, false, 0f, "Wood", 4),
				Recipe("StoneWall", "StoneWallImg", 8f, true, false, 0f, "Stone", 6),
				Recipe("Roof", "RoofImg", 8f, true, false, 0f, "Wood", 6),
				Recipe("Shack", "ShackImg", 15f, true, false, 0f, "Wood", 10, "Stone", 4),
				Recipe("BArrow", "BArrowImg", 3f, true, false, 0f, "Wood", 1)),
			Form("PickHead", "PickHeadForm", Recipe("PickHead", "PickHeadImg", 5f, true, false, 0f, "Iron", 3, "Coal", 1)),
			Form("HummerHead", "HummerHeadForm", Recipe("HummerHead", "HummerHeadImg", 5f, true, false, 0f, "Iron", 3, "Coal", 1)),
			Form("AxeHead", "AxeHeadForm", Recipe("AxeHead", "AxeHeadImg", 5f, true, false, 0f, "Iron", 3, "Coal", 1))
		};
	}

	/// <summary>The player as its prefab holds it; with scriptsOn false, as the menu's preview.</summary>
	public static GameObject BuildPlayer(Vector3 position, EasyButton attack, EasyJoystick joystick, bool scriptsOn, Transform parent)
	{
		// Layer 2 is Unity's built-in Ignore Raycast layer.
		GameObject player = Obj("Player", position, "Player", parent);
		player.layer = 2;
		// Frozen rotation keeps physics from tipping the body over; RigidController turns it
		// through transform.rotation instead.
		player.AddComponent<Rigidbody>().freezeRotation = true;
		Box(player, new Vector3(1f, 2f, 1f), false);
		player.AddComponent<NetworkView>();

		// The model child carries the clips, the look parts and the tool models, and is handed on
		// as inv.Player, ws.Player and anim.Animation.
		GameObject model = Obj("Model", position, "Untagged", player.transform);
		Clips(model, "idle", 1f, "walk", 1f, "run", 0.8f, "Jump", 1f, "death", 2f, "PlayerDeath", 2f, "AxeAttack", 0.8f, "LegAttack", 0.7f);
		GameObject[] looks = new GameObject[7];
		string[] lookNames = { "Hair1", "Hair2", "Head1", "Head2", "Body1", "Body2", "Body3" };
		for (int i = 0; i < looks.Length; i++)
			looks[i] = Obj(lookNames[i], position, "Untagged", model.transform);
		// Only Hair1 and Head1 show at first, while PlayerCust gets all seven parts.
		looks[1].SetActive(false);
		looks[3].SetActive(false);
		Dictionary<string, GameObject> tools = new Dictionary<string, GameObject>();
		// All tool models start hidden, and the keys are what BuildPlayer uses to fill
		// WeaponSystem's tool fields.
		foreach (string tool in new[] { "StoneAxe", "IronAxe", "StonePick", "IronPick", "StoneHammer", "IronHammer", "Torch" })
		{
			tools[tool] = Obj(tool + "Model", position, "Untagged", model.transform);
			tools[tool].SetActive(false);
		}
		GameObject enemySound = Obj("EnemySound", position, "Untagged", player.transform);
		enemySound.AddComponent<AudioSource>();
		GameObject music = Obj("Music", position, "Untagged", player.transform);
		music.AddComponent<AudioSource>();

		Inventory inv = Add<Inventory>(player);
		InvLang lang = Add<InvLang>(player);
		RigidController rc = Add<RigidController>(player);
		PlayerAnimation anim = Add<PlayerAnimation>(player);
		WeaponSystem ws = Add<WeaponSystem>(player);
		Saving saving = Add<Saving>(player);
		Loading loading = Add<Loading>(player);
		PlayerCust cust = Add<PlayerCust>(player);
		ZombieSound zombie = Add<ZombieSound>(player);
		SoundPlay sound = Add<SoundPlay>(player);

		lang.inv = inv;
		inv.IL = lang;
		inv.RC = rc;
		inv.Player = model;
		inv.Menu = "Game";
		inv.inv1 = "Inv";
		inv.inv2 = "Craft";
		// All 25 slots get a new Item, so no slot is null.
		inv.Items = new Item[25];
		for (int i = 0; i < inv.Items.Length; i++)
			inv.Items[i] = new Item();
		inv.Form = Recipes();
		Engine.Serialized(inv);
		inv.NullTexture = Tex("Null");
		inv.Pause = Tex("Pause");
		inv.Aim = Tex("Aim");
		inv.AimColor = Color.white;
		inv.BlackSkin = Skin();
		// Each name is both an Inventory field and a texture name; for example, "HP" sets inv.HP
		// to Tex("HP"). GetField returns null for a name that is not a public field, and SetValue
		// on it then throws.
		foreach (string field in new[] { "Gray", "Black", "MeatImg", "StoneImg", "WoodImg", "IronImg", "CoalImg", "PickHeadImg", "HummerHeadImg", "AxeHeadImg", "RightImg", "UpImg", "DownImg", "ActiveInv", "BackImg", "HP", "HU", "OX", "TE", "RA", "Green", "Red", "Blue", "Brown", "Yellow", "BackPack" })
			typeof(Inventory).GetField(field).SetValue(inv, Tex(field));
		inv.GreenInv = Tex("GreenInv");

		rc.inv = inv;
		rc.GoJoystick = joystick;
		rc.mobile = mobile;
		anim.RC = rc;
		anim.Animation = model;

		ws.NullText = Tex("Null");
		ws.BloodP = Engine.FindPrefab("BloodP");
		ws.StoneP = Engine.FindPrefab("StoneP");
		ws.WoodP = Engine.FindPrefab("WoodP");
		ws.Anim = anim;
		ws.RC = rc;
		ws.Player = model;
		ws.inv = inv;
		ws.AttackEB = attack;
		ws.StoneAxe = tools["StoneAxe"];
		ws.IronAxe = tools["IronAxe"];
		ws.StonePick = tools["StonePick"];
		ws.IronPick = tools["IronPick"];
		ws.StoneHammer = tools["StoneHammer"];
		ws.IronHammer = tools["IronHammer"];
		ws.Torch = tools["Torch"];
		// These are WeaponSystem texture fields filled the same way, each by its own name.
		foreach (string field in new[] { "HummerT", "UseT", "LegT", "AxeT", "PickAxeT", "InstallT", "GetT", "TorchT" })
			typeof(WeaponSystem).GetField(field).SetValue(ws, Tex(field));
		// Each kind: the placed prefab, its marker inside the green preview, the green and red previews.
		for (int i = 0; i < kinds.GetLength(0); i++)
		{
			// For example, "Wall" makes WallPreview with its child WallMarker, plus
			// WallPreviewRed. The marker is stored as a GameObject in WallTransform, and NetPlayer
			// reads it back as one.
			string kind = kinds[i, 0];
			GameObject green = Obj(kind + "Preview", position, "Untagged", player.transform);
			GameObject marker = Obj(kind + "Marker", position, "Untagged", green.transform);
			GameObject red = Obj(kind + "PreviewRed", position, "Untagged", player.transform);
			// Both previews start hidden.
			green.SetActive(false);
			red.SetActive(false);
			typeof(WeaponSystem).GetField(kind).SetValue(ws, green);
			typeof(WeaponSystem).GetField(kind + "Red").SetValue(ws, red);
			typeof(WeaponSystem).GetField(kind + "Transform").SetValue(ws, marker);
			typeof(WeaponSystem).GetField(kind + "Spawn").SetValue(ws, Engine.FindPrefab(kinds[i, 1]));
		}

		saving.Player = player;
		saving.inv = inv;
		loading.Player = player;
		loading.inv = inv;
		// Loading's fields take the prefab names, such as Trap1 and Wall1, unlike WeaponSystem,
		// which uses the kind names.
		foreach (string prefab in new[] { "Stool", "Table", "Trap1", "Wall1", "Wall2", "BasicFire", "Bench", "BArrow", "Shack", "Roof", "StoneWall" })
			typeof(Loading).GetField(prefab).SetValue(loading, Engine.FindPrefab(prefab));

		cust.Hair1 = looks[0];
		cust.Hair2 = looks[1];
		cust.Head1 = looks[2];
		cust.Head2 = looks[3];
		cust.Body1 = looks[4];
		cust.Body2 = looks[5];
		cust.Body3 = looks[6];
		cust.Cloth1 = Tex("Cloth1");
		cust.Cloth2 = Tex("Cloth2");
		cust.Cloth3 = Tex("Cloth3");

		// The monster sound plays through the EnemySound child's source, and the music through the
		// Music child's source.
		zombie.Enemy = enemySound.GetComponent<AudioSource>();
		zombie.EnemyPlay = Sound("MonsterSound");
		zombie.controller1 = rc;
		sound.Play = music;
		sound.ForestMusic = Sound("ForestMusic");

		// PlayerCust is not in this list, so it stays enabled on the menu preview.
		if (!scriptsOn)
			foreach (MonoBehaviour script in new MonoBehaviour[] { inv, lang, rc, anim, ws, saving, loading, zombie, sound })
				script.enabled = false;
		return player;
	}

	static EasyButton AttackButton(Transform parent)
	{
		GameObject go = Obj("AttackButton", Vector3.zero, "Untagged", parent);
		EasyButton button = Add<EasyButton>(go);
		// On 1280x720 the button spans x 1120 to 1240 and y 360 to 480, in GUI coordinates. Screen
		// is read at build time, so --screen must be applied before Register.
		button.rect = new Rect(Screen.width - 160, Screen.height / 2, 120, 120);
		return button;
	}

	static EasyJoystick Joystick(Transform parent)
	{
		GameObject go = Obj("Joystick", Vector3.zero, "Untagged", parent);
		EasyJoystick joystick = Add<EasyJoystick>(go);
		// On 1280x720 the zone runs from x 40 to 240 and y 260 to 460, which puts its centre at
		// half the screen height.
		joystick.zone = new Rect(40, Screen.height / 2 - 100, 200, 200);
		return joystick;
	}

	static void BuildMenu()
	{
		GameObject ui = Obj("Canvas", Vector3.zero, "Untagged", null);
		Canvas main = ui.AddComponent<Canvas>();
		GameObject loadingScreen = Obj("LoadingCanvas", Vector3.zero, "Untagged", null);
		Canvas load = loadingScreen.AddComponent<Canvas>();
		// The loading canvas starts off; Menu gets it as loadC.
		load.enabled = false;

		// The camera is tagged MainCamera; Menu plays DownCam on it when it opens Multiplayer.
		GameObject cam = Obj("MenuCam", new Vector3(0f, 1.5f, -4f), "MainCamera", null);
		cam.AddComponent<Camera>();
		Clips(cam, "UpCam", 1f, "DownCam", 1f);

		// The preview has no controls and its scripts are off. Making it kinematic keeps physics
		// from moving it.
		GameObject preview = BuildPlayer(Vector3.zero, null, null, false, null);
		preview.GetComponent<Rigidbody>().isKinematic = true;

		// The lobby is tagged MP, the tag RigidController.Start looks for. It is deactivated at
		// the end of BuildMenu, so the lookup cannot find it until Menu's Multiplayer button
		// activates it.
		GameObject lobby = Obj("NetworkManager", Vector3.zero, "MP", null);
		lobby.AddComponent<NetworkView>();
		NetworkManager nm = Add<NetworkManager>(lobby);
		nm.MenuCam = cam.GetComponent<Camera>();
		// MatchMap[0] is the Island level built by BuildIsland.
		nm.MatchMap = new[] { Match };
		nm.menu = "game";
		nm.level = "Menu";
		nm.Version = 1f;
		nm.PlayerList = Tex("PlayerList");
		nm.Pause = Tex("Pause");
		nm.black = Tex("Black");
		nm.Servers = Skin();
		nm.Box = Skin();
		nm.Buttons = Skin();
		nm.Game = Skin();
		nm.text = Skin();
		nm.Player = playerPrefab;
		nm.SpawnPoint = Obj("SpawnPoint", new Vector3(0f, 1f, 0f), "Untagged", lobby.transform);

		GameObject menuObject = Obj("Menu", Vector3.zero, "Untagged", null);
		Menu menu = Add<Menu>(menuObject);
		InvLang lang = Add<InvLang>(menuObject);
		// The menu's InvLang is linked to the preview's inventory.
		lang.inv = preview.GetComponent<Inventory>();
		menu.menu = "Menu";
		menu.main = main;
		menu.loadC = load;
		menu.IL = lang;
		menu.MP = nm;
		menu.Hair = Tex("HairButton");
		menu.Head = Tex("HeadButton");
		nm.m = menu;
		nm.Menu = menu;
		// Deactivated only after all its fields are set.
		lobby.SetActive(false);
	}

	static void BuildWorld()
	{
		Ground();
		// The ground's top is at y 0, since its centre is -0.5 and it is 1 high. The player's
		// 2-high box centred at y 1 therefore starts resting on it.
		GameObject player = BuildPlayer(new Vector3(0f, 1f, 0f), AttackButton(null), Joystick(null), true, null);
		PlayerCamera(player, null);
		Scenery();
	}

	static GameObject PlayerCamera(GameObject player, Transform parent)
	{
		// For the single-player start at (0,1,0), the camera sits at (0,3,-5), tilted 20 degrees
		// down.
		GameObject cam = Obj("Main Camera", player.transform.position + new Vector3(0f, 2f, -5f), "MainCamera", parent);
		cam.transform.rotation = Quaternion.Euler(20f, 0f, 0f);
		cam.AddComponent<Camera>();
		MouseOrbit orbit = Add<MouseOrbit>(cam);
		orbit.inv = player.GetComponent<Inventory>();
		orbit.target = player.transform;
		RadarArrows radar = Add<RadarArrows>(cam);
		radar.arrow = Tex("Arrow");
		radar.distanceAbove = 2f;
		return cam;
	}

	/// <summary>The multiplayer player: ToNet on the root, the player, its camera and touch controls.</summary>
	static GameObject NetPlayer()
	{
		// The touch controls, the player and its camera are all children of this root, so the
		// whole prefab moves as one.
		GameObject root = Obj("NetPlayer", Vector3.zero, "Untagged", null);
		EasyButton use = AttackButton(root.transform);
		GameObject player = BuildPlayer(Vector3.zero, use, Joystick(root.transform), true, root.transform);
		GameObject label = Obj("Name", new Vector3(0f, 2.5f, 0f), "Untagged", player.transform);
		label.AddComponent<TextMesh>();
		label.AddComponent<MeshRenderer>();
		// The name label starts with NameRot disabled.
		Add<NameRot>(label).enabled = false;
		// The build markers that WeaponSystem.Spawn reads on the server follow the owner's aim.
		WeaponSystem ws = player.GetComponent<WeaponSystem>();
		for (int i = 0; i < kinds.GetLength(0); i++)
		{
			GameObject marker = (GameObject)typeof(WeaponSystem).GetField(kinds[i, 0] + "Transform").GetValue(ws);
			// Each marker gets its own NetworkView watching its transform.
			marker.AddComponent<NetworkView>().observed = marker.transform;
		}
		SyncTransform sync = Add<SyncTransform>(player);
		sync.Name = label.GetComponent<TextMesh>();
		Add<SyncPos>(player);
		ToNet net = Add<ToNet>(root);
		net.Player = player.GetComponent<NetworkView>();
		net.Use = use;
		// The camera is parented to the root, not the player, so the player's turning does not
		// rotate it.
		net.cam = PlayerCamera(player, root.transform).GetComponent<Camera>();
		return root;
	}

	static void BuildIsland()
	{
		// The island builds no player of its own. Beyond the shared scenery it adds only the chat
		// object, tagged Chat and carrying a NetworkView.
		Ground();
		Scenery();
		GameObject chat = Obj("Chat", Vector3.zero, "Chat", null);
		chat.AddComponent<NetworkView>();
		Add<Chat>(chat);
	}

	static void Ground()
	{
		// A 400x400 floor whose top face is at y 0.
		GameObject ground = Obj("Ground", new Vector3(0f, -0.5f, 0f), "Untagged", null);
		Box(ground, new Vector3(400f, 1f, 400f), false);
		// Menu builds no Ground, so its level has no EasyTouch object.
		Add<EasyTouch>(Obj("EasyTouch", Vector3.zero, "Untagged", null));
	}

	/// <summary>What the single-player and the multiplayer levels share: nature, a monster, a trap, water.</summary>
	static void Scenery()
	{

		// The trunk box is centred at y 5, so it spans y 0 to 10. The stump's collider starts
		// disabled, and the crown is Tree.Disable.
		GameObject tree = Obj("Tree", new Vector3(0f, 0f, 2.5f), "Tree", null);
		tree.AddComponent<NetworkView>();
		Tree t = Add<Tree>(tree);
		BoxCollider trunk = Box(tree, new Vector3(1f, 10f, 1f), false);
		trunk.center = new Vector3(0f, 5f, 0f);
		t.col1 = trunk;
		GameObject stump = Obj("Stump", new Vector3(0f, 0.5f, 2.5f), "Untagged", tree.transform);
		t.col2 = Box(stump, new Vector3(1f, 1f, 1f), false);
		t.col2.enabled = false;
		t.Disable = Obj("Crown", new Vector3(0f, 8f, 2.5f), "Untagged", tree.transform);
		t.Log = 5;
		t.TreeSpawn = Engine.FindPrefab("Log");

		// The rock's 3x3x3 box spans x 2.5 to 5.5, and its Stone script holds 5 each of stone,
		// coal and iron.
		GameObject rock = Obj("Stone", new Vector3(4f, 1.5f, 0f), "Stone", null);
		Box(rock, new Vector3(3f, 3f, 3f), false);
		rock.AddComponent<NetworkView>();
		Stone stone = Add<Stone>(rock);
		stone.StoneHave = 5;
		stone.CoalHave = 5;
		stone.IronHave = 5;

		foreach (string item in new[] { "Wood", "Stone" })
		{
			// The Wood pile sits at (-3,0.5,-3) and the Stone pile at (3,0.5,-3); both are CanGet
			// triggers giving 3.
			GameObject pile = Obj(item + "Pile", new Vector3(item == "Wood" ? -3f : 3f, 0.5f, -3f), "CanGet", null);
			Box(pile, new Vector3(3f, 1f, 3f), true);
			pile.AddComponent<NetworkView>();
			GetItem get = Add<GetItem>(pile);
			get.ItemName = item;
			get.howmanyhave = 3;
		}

		// The monster is kinematic, so physics does not push it, and it is placed at z -14,
		// outside the Forest trigger below.
		GameObject monster = Obj("Monster", new Vector3(0f, 1f, -14f), "Monster", null);
		Box(monster, new Vector3(1.5f, 2f, 2f), false);
		monster.AddComponent<Rigidbody>().isKinematic = true;
		monster.AddComponent<AudioSource>();
		monster.AddComponent<NetworkView>().observed = monster.transform;
		Clips(monster, "walk", 1f, "idle", 1f, "attack", 0.5f, "death", 1.5f);
		AI ai = Add<AI>(monster);
		ai.Dog = monster;
		ai.AttackAnimName = "attack";
		ai.DeathAnimName = "death";
		ai.IdleAnimName = "idle";
		ai.mhp = 20;
		ai.doattack = Sound("Bark");
		ai.deaths = Sound("MonsterDeath");

		// Instantiate appends "(Clone)" to the name, so the name is set back to "Trap1".
		GameObject trap = Object.Instantiate(Engine.FindPrefab("Trap1"), new Vector3(-8f, 0.5f, 8f), Quaternion.identity) as GameObject;
		trap.name = "Trap1";
		// Scenery, not a placed structure: untagged, so Saving stores only the traps the player places.
		trap.tag = "Untagged";

		// Water spans x 15 to 25. Forest spans -8 to 8 on x and z, so it covers the spawns, tree,
		// piles and rock.
		GameObject water = Obj("Water", new Vector3(20f, 0f, 0f), "Water", null);
		Box(water, new Vector3(10f, 4f, 10f), true);
		GameObject forest = Obj("Forest", new Vector3(0f, 0f, 0f), "Forest", null);
		Box(forest, new Vector3(16f, 6f, 16f), true);

		Obj("Spawn1", new Vector3(0f, 1f, 0f), "Spawn", null);
		Obj("Spawn2", new Vector3(4f, 1f, 4f), "Spawn", null);
		// SleepPoint is placed 30 units up the z axis, apart from the spawns.
		Obj("SleepPoint", new Vector3(0f, 0f, 30f), "SleepPoint", null);
	}
}
