using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes that the game's scripts load, built in code: only the objects that the scripts look up,
/// with blank placeholder sprites.
/// </summary>
public static class Scenes
{
	public static Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

	static readonly string[] Faces = { "guy1", "guy2", "gal1", "gal2" };
	static readonly string[] Items = { "hat", "hair", "glasses" };
	// Building's height table, in pixels: a1 a2 a3, b1 b2 b3, and so on.
	static readonly int[] Heights = { 127, 123, 78, 243, 168, 104, 72, 67, 56, 55, 42, 27, 115, 115, 115, 55, 46, 28, 94, 86, 58, 160, 160, 79, 120, 99, 73, 41, 34, 25 };

	public static void Register ()
	{
		List<tk2dSpriteDefinition> sprites = new List<tk2dSpriteDefinition>();
		IEnumerable<string> names = "white slot slot_shaded button window background healthbar glow beam shield smoke".Split(' ')
			.Concat(Enumerable.Range(0, 10).Select(d => d.ToString()))
			.Concat(Enumerable.Range(1, 4).Select(d => "debris_" + d))
			.Concat(Faces).Concat(Faces.SelectMany(f => Items.Select(i => f + "_" + i)));
		foreach (string name in names)
			sprites.Add(new tk2dSpriteDefinition { name = name, size = Vector3.one });
		for (int i = 0; i < Heights.Length; i++)
			sprites.Add(new tk2dSpriteDefinition { name = (char)('a' + i / 3) + "" + (i % 3 + 1), size = new Vector3(1, Heights[i] / 100f, 0) });
		tk2dSprite.DefaultCollection = new tk2dSpriteCollectionData { spriteDefinitions = sprites.ToArray() };

		Engine.Scenes["mainmenu"] = MainMenu;
		Engine.Scenes["storefront"] = Storefront;
		Engine.Scenes["upgrade"] = Upgrade;
		Engine.Scenes["charactercustomize"] = CharacterCustomize;
		Engine.Scenes["Gameloading"] = Gameloading;
	}

	static GameObject Child (GameObject parent, string name, string sprite = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		if (sprite != null)
		{
			g.AddComponent<tk2dSprite>().SpriteName = sprite;
			g.AddComponent<MeshRenderer>();
		}
		return g;
	}

	static GameObject Button (GameObject parent, string name, string sprite = "button")
	{
		GameObject b = Child(parent, name, sprite);
		b.AddComponent<UIButton>();
		return b;
	}

	static void Clear (GameObject g)
	{
		g.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
	}

	/// <summary>
	/// Takes a finished object and its children out of the running scene, to be instantiated.
	/// </summary>
	static GameObject Prefab (GameObject g)
	{
		foreach (Transform t in g.GetComponentsInChildren<Transform>())
			Engine.Objects.Remove(t.gameObject);
		return Prefabs[g.name] = g;
	}

	static void MainMenu ()
	{
		GameObject menu = Child(null, "mainmenu");
		Button(menu, "PlayGame");
		Button(menu, "Twitter");
		Button(menu, "DisableAds");
		menu.AddComponent<mainmenu>();
	}

	static void Storefront ()
	{
		GameObject root = Child(null, "storefront");
		storefront store = root.AddComponent<storefront>();
		store.UpgradeDefense = Button(root, "UpgradeDefense");
		store.UpgradeLuck = Button(root, "UpgradeLuck");
		store.CharacterCustomize = Button(root, "CharacterCustomize");
		store.GetMineralPoints = Button(root, "GetMineralPoints");
		store.Quit = Button(root, "Quit");
		store.MineralPointsDisplay = Child(root, "MineralPointsDisplay");
		store.SwipeRoot = Child(root, "SwipeRoot", "window");
		store.SwipeRoot.AddComponent<Swipe>();
		Child(root, "Main Camera");
		store.Background = Child(root, "Background", "background");
		store.Background.AddComponent<Fade>();
		store.PointPurchase = Prefab(Child(null, "PointPurchase", "window"));
	}

	static void Upgrade ()
	{
		GameObject root = Child(null, "upgrade");
		Upgrades screen = root.AddComponent<Upgrades>();
		baseupgradescreen upgrades = root.AddComponent<baseupgradescreen>();
		GameObject title = Child(root, "Title", "window");
		title.AddComponent<Swipe>();
		screen.QuitButton = Button(title, "quit");
		Clear(Child(root, "darkbg", "white"));
		screen.MineralCount = Child(root, "MineralCount");
		screen.MineralCount.AddComponent<Numbers>();
		Child(root, "Camera");

		upgrades.UpgradeButtons = Enum.GetValues<UpgradeBit.UpgradeType>().Select(type => {
			GameObject b = Button(title, type.ToString());
			b.AddComponent<UpgradeButton>().UpgradeType = type;
			b.GetComponent<UpgradeButton>().Description = "Upgrades the " + type;
			return b;
		}).ToArray();
		screen.LaserTurret = upgrades.UpgradeButtons[0];
		screen.RocketMagnet = upgrades.UpgradeButtons[1];
		screen.MeteorSizeButton = upgrades.UpgradeButtons[2];
		screen.HealthButton = upgrades.UpgradeButtons[3];
		screen.TripleRocket = upgrades.UpgradeButtons[4];

		GameObject window = Child(null, "UpgradeWindowDetails", "window");
		window.AddComponent<UpgradeWindowDetails>();
		window.AddComponent<Swipe>();
		Child(window, "UpgradeSets").AddComponent<UpgradeSets>();
		Button(window, "Buy");
		Button(window, "Close");
		upgrades.UpgradeWindowDetails = Prefab(window);
	}

	static void CharacterCustomize ()
	{
		GameObject root = Child(null, "characterselect");
		root.AddComponent<Swipe>();
		characterselect screen = root.AddComponent<characterselect>();
		GameObject portrait = Child(root, "Portrait");
		portrait.AddComponent<Portrait>();
		Child(portrait, "Face", "guy1");
		Child(portrait, "Hat", "guy1_hat");
		Child(portrait, "Hair", "guy1_hair");
		Child(portrait, "Glasses", "guy1_glasses");
		Button(root, "Quit");
		Child(root, "MineralCount").AddComponent<Numbers>();
		GameObject buttons = Child(root, "BaseCharacterButtons");
		foreach (string face in Faces)
			Button(buttons, face, face);
		foreach (string item in Items)
			Button(buttons, item, "guy1_" + item);

		GameObject window = Child(null, "UnlockWindow", "window");
		window.AddComponent<UnlockFace>();
		Child(window, "Icon", "guy1");
		Child(window, "Price").AddComponent<Numbers>();
		Button(window, "Buy");
		Button(window, "Close");
		screen.UnlockWindow = Prefab(window);
	}

	static void Gameloading ()
	{
		GameObject game = Child(null, "Game");
		game.AddComponent<Game>();
		Child(game, "Main Camera");
		GameObject ui = Child(game, "UI");
		ui.AddComponent<GameUIControlCenter>();
		Child(ui, "Healthbar", "healthbar").AddComponent<Healthbar>();
		Child(game, "bossmaker").AddComponent<bossmaker>();

		AudioClip[] sounds = { new AudioClip { name = "crumble1" }, new AudioClip { name = "crumble2" } };
		for (int i = 0; i < 3; i++)
		{
			string name = "abc"[i].ToString();
			GameObject g = Child(null, name, name + "1");
			g.transform.localPosition = new Vector3(i * 2 - 2, 0, 0);
			g.AddComponent<BoxCollider>();
			g.AddComponent<AudioSource>();
			Building b = g.AddComponent<Building>();
			b.m_Building = g;
			b.buildingName = name;
			b.m_Sounds = sounds;
		}

		GameObject laser = Child(null, "AlienLaser", "glow");
		Clear(laser);
		Child(laser, "Beam", "beam");
		laser.AddComponent<AlienLaser>();
		Prefab(laser);
		GameObject shield = Prefab(Child(null, "AlienShield", "shield"));
		Clear(shield);
		shield.AddComponent<AlienShield>();
		GameObject basic = Prefab(Child(null, "BasicShield", "shield"));
		Clear(basic);
		basic.AddComponent<BasicShield>().IsOn = true;

		GameObject smoke = Prefab(Child(null, "Smoke", "smoke"));
		smoke.AddComponent<Smoke>();
		GameObject piece = Prefab(Child(null, "Piece", "debris_1"));
		piece.AddComponent<Piece>().Smoke = smoke;
		Prefab(Child(null, "BuildingExplosion")).AddComponent<BuildingExplosion>().Piece = piece;

		GameObject meteor = Child(null, "ExplosionMeteorHD");
		meteor.AddComponent<AudioSource>();
		ExplosionMeteorHD explosion = meteor.AddComponent<ExplosionMeteorHD>();
		explosion.Sound = new AudioClip { name = "explosion" };
		explosion.ExplosionColor = new Color(1, 0.4f, 0.2f, 1);
		for (int i = 0; i < 2; i++)
			Child(meteor, "Particles" + i).AddComponent<ParticleAnimator>().colorAnimation = new[] { Color.white, new Color(1, 1, 1, 0.5f) };
		Prefab(meteor);

		GameObject satellite = Child(null, "SatteliteExplosion");
		satellite.AddComponent<AudioSource>();
		Child(satellite, "White", "white").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 0);
		Child(satellite, "Blackout", "white");
		satellite.AddComponent<SatteliteExplosion>();
		Prefab(satellite);
	}
}
