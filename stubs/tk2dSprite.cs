// Stand-in for 2D Toolkit's sprite and sprite collection: a sprite is a name from the collection,
// a size and a colour; there is no art.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Vector3 size;
}

public class tk2dSpriteCollectionData
{
	public tk2dSpriteDefinition[] spriteDefinitions;
}

public class tk2dSprite : MonoBehaviour
{
	/// <summary>
	/// The host's collection, given to each sprite made.
	/// </summary>
	public static tk2dSpriteCollectionData DefaultCollection;

	public tk2dSpriteCollectionData collection = DefaultCollection;
	public Color color = Color.white;
	public int spriteId;

	public string SpriteName
	{
		get { return collection.spriteDefinitions[spriteId].name; }
		set
		{
			int id = Array.FindIndex(collection.spriteDefinitions, d => d.name == value);
			if (id < 0)
				throw new ArgumentException("no sprite named " + value);
			spriteId = id;
		}
	}

	public void Build ()
	{
	}
}
