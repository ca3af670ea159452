using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host: starts a scene, runs the engine's frame loop at a fixed step of 1/60 s and takes the
/// player's input as typed commands, one a line.
/// </summary>
public static class Host
{
	public static void Main (string[] args)
	{
		Scenes.Register();
		Start(args.Length > 0 ? args[0] : "mainmenu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Start (string scene)
	{
		// The first frame loads the scene, the second starts it.
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Execute (string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				Engine.Message(Find(arg), "OnMouseDown");
				break;
			case "key":
				Engine.KeyDown = Enum.Parse<KeyCode>(arg);
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Time.deltaTime); i > 1; i--)
					Engine.Frame();
				break;
			case "hit":
				GameObject meteor = new GameObject("Meteor");
				meteor.AddComponent<MeteorScript>();
				GameObject building = Find(arg);
				ContactPoint contact = new ContactPoint { thisCollider = building.GetComponent<Collider>(), otherCollider = meteor.AddComponent<BoxCollider>() };
				Engine.Message(building, "OnCollisionEnter", new Collision { contacts = new[] { contact } });
				UnityEngine.Object.Destroy(meteor);
				break;
			case "spawn":
				string[] spawn = arg.Split(' ', 2);
				GameObject clone = (GameObject)UnityEngine.Object.Instantiate(Scenes.Prefabs[spawn[0]]);
				if (spawn.Length > 1)
					clone.transform.parent = Find(spawn[1]).transform;
				break;
			case "show":
				if (arg != "")
					Show(Find(arg).transform, "");
				else
					foreach (GameObject g in Engine.Objects)
						if (g.transform.parent == null)
							Show(g.transform, "");
				return;
			default:
				Console.WriteLine("commands: click <path>, key <KeyCode>, wait <seconds>, hit <path>, spawn <prefab> [<path>], show [<path>]");
				return;
		}
		Engine.Frame();
	}

	/// <summary>
	/// The object at a path: the root object's name, then child names, split by '/'.
	/// </summary>
	public static GameObject Find (string path)
	{
		string[] names = path.Split('/');
		foreach (GameObject root in Engine.Objects)
		{
			if (root.transform.parent != null || root.name != names[0])
				continue;
			Transform t = root.transform;
			for (int i = 1; t != null && i < names.Length; i++)
				t = t.FindChild(names[i]);
			if (t != null)
				return t.gameObject;
		}
		throw new ArgumentException("nothing at " + path);
	}

	// The renderer's stand-in: each object with its place, scale and sprite.
	static void Show (Transform t, string indent)
	{
		tk2dSprite s = t.GetComponent<tk2dSprite>();
		Console.WriteLine(indent + t.name + (t.gameObject.activeInHierarchy ? "" : " (inactive)") + " at " + Text(t.position) + " scale " + Text(t.localScale)
			+ (s == null ? "" : " sprite " + s.SpriteName + " colour " + Text(new Vector3(s.color.r, s.color.g, s.color.b)) + " alpha " + s.color.a.ToString("0.##", CultureInfo.InvariantCulture)));
		for (int i = 0; i < t.GetChildCount(); i++)
			Show(t.GetChild(i), indent + "  ");
	}

	static string Text (Vector3 v)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
	}
}
