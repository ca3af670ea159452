using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty save and drives the example host as a player would.
/// </summary>
public abstract class GameTest
{
	static GameTest ()
	{
		Scenes.Register();
	}

	protected GameTest ()
	{
		// The last test's scene goes first, without another frame of its own.
		foreach (GameObject g in Engine.Objects.ToArray())
		{
			g.SetActiveRecursively(false);
			Object.Destroy(g);
		}
		Engine.Frame();
		PlayerPrefs.DeleteAll();
		Engine.Log.Clear();
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute(command);
	}

	protected static GameObject Find (string path)
	{
		return Host.Find(path);
	}

	protected static T Find<T> (string path) where T : Component
	{
		return Host.Find(path).GetComponent<T>();
	}

	protected static string Sprite (string path)
	{
		return Find<tk2dSprite>(path).SpriteName;
	}

	protected static bool Gone (string path)
	{
		try
		{
			Host.Find(path);
			return false;
		}
		catch (System.ArgumentException)
		{
			return true;
		}
	}
}
