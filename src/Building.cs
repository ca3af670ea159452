/*
 * Sets up a building from a letter name and steps it through damage frames when its building child
 * is hit. Sprite names are a letter followed by a digit from 1 to 3. BuildingID and BuildingStatus
 * read those two characters back from the current sprite, and SetHealth uses them to swap the
 * frame, play a sound and shrink the box collider by the change in rendered height. Start must run
 * first, because it fills the shared height table, sets the first frame and records the full
 * height that SetHealth measures against. With ExecuteInEditMode, Start also runs in the editor.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[ExecuteInEditMode]
public class Building : MonoBehaviour 
{

	public GameObject m_Building;		
	public AudioClip[] m_Sounds;
	
	public String buildingName = "a";

	private tk2dSprite sprite;
	private float MaxBuildingHeight;
	private int  building_id;

	/// <summary>
	/// Static, so one table is shared by every building; the first Start fills it.
	/// </summary>
	static Dictionary<string, float> s_Heights = new Dictionary<string, float>();

	// Use this for initialization
	void Start () 
	{
		sprite = m_Building.transform.GetComponent<tk2dSprite>();

		// Without this check, each later Start would call Add with existing keys, and
		// Dictionary.Add throws on a duplicate key.
		if (s_Heights.Count == 0) {
			s_Heights.Add("a1", 127);
			s_Heights.Add("a2", 123);
			s_Heights.Add("a3", 78);

			s_Heights.Add("b1", 243);
			s_Heights.Add("b2", 168);
			s_Heights.Add("b3", 104);

			s_Heights.Add("c1", 72);
			s_Heights.Add("c2", 67);
			s_Heights.Add("c3", 56);

			s_Heights.Add("d1", 55);
			s_Heights.Add("d2", 42);
			s_Heights.Add("d3", 27);

			s_Heights.Add("e1", 115);
			s_Heights.Add("e2", 115);
			s_Heights.Add("e3", 115);

			s_Heights.Add("f1", 55);
			s_Heights.Add("f2", 46);
			s_Heights.Add("f3", 28);

			s_Heights.Add("g1", 94);
			s_Heights.Add("g2", 86);
			s_Heights.Add("g3", 58);

			s_Heights.Add("h1", 160);
			s_Heights.Add("h2", 160);
			s_Heights.Add("h3", 79);

			s_Heights.Add("i1", 120);
			s_Heights.Add("i2", 99);
			s_Heights.Add("i3", 73);

			s_Heights.Add("j1", 41);
			s_Heights.Add("j2", 34);
			s_Heights.Add("j3", 25);

		}

		// The frame is set before SetYPos, because the height used for positioning comes from the
		// new sprite's bounds.
		SetInitialFrame();
		SetYPos();

		Vector3 v = GetComponent<MeshRenderer>().bounds.size;
		v.x /= transform.localScale.x;
		v.y /= transform.localScale.y;
		v.z = 5;

		GetComponent<BoxCollider>().size = v;
		
		// This is the undamaged height in local units; SetHealth compares the shrunken collider
		// with it.
		MaxBuildingHeight = GetComponent<MeshRenderer>().bounds.size.y/transform.localScale.y;
	
	}
	
	void OnCollisionEnter(Collision col){
		
		// Only the first contact is inspected, and a hit counts only when the building child is
		// one of the two colliders.
		GameObject thisObject = col.contacts [0].thisCollider.gameObject;
		GameObject otherObject = col.contacts [0].otherCollider.gameObject;
		
		if (thisObject == m_Building || otherObject == m_Building)
		{	
		    Game.MeteorHasHitBuilding();
		    // Each hit moves one frame further, for example from a1 to a2.
		    GetNextLowerID();
		}
	}

	public void SetHealth(int health)
	{
		int status = this.BuildingStatus;

		// The sound plays when the damage level rises, and again for hits at the last level 3.
		if (status < health || (status == health && health == 3)) {
						audio.PlayOneShot (m_Sounds [UnityEngine.Random.Range (0, m_Sounds.Length)]);
				}

		// There is no frame 4, so the sprite stays at level 3. BuildingStatus then still returns
		// 3, and each later hit replays the sound.
		if (health >= 4)
						return;

		float old_size = GetComponent<MeshRenderer>().bounds.size.y;
		sprite.SpriteName = BuildingID + health.ToString();
		sprite.Build();

		float new_size = GetComponent<MeshRenderer>().bounds.size.y;

		// For example, an old height of 10 and a new one of 8 give a ratio of 0.8, so the
		// collider's y size is scaled to 80 percent.
		float ratio = new_size / old_size;
		
		BoxCollider Collider = transform.GetComponent<BoxCollider>();
		Collider.size = new Vector3(Collider.size.x, Collider.size.y * ratio, Collider.size.z);
		
		float hDelta = MaxBuildingHeight - Collider.size.y;
		// Moves the centre down by half the lost height so the bottom stays put. With a maximum of
		// 10 and a size of 8, the centre is -1 and the collider spans -5 to 3.
		float yoff = -hDelta * 0.5f;
		Collider.center = new Vector3(Collider.center.x, yoff, Collider.center.z);

	}

	void GetNextLowerID()
	{
		int status = this.BuildingStatus;
		status++;
		SetHealth (status);
	}

	/// <summary>
	/// Gets the building status 1 - 3.
	/// </summary>
	/// <value>The building status.</value>
	int BuildingStatus
	{
		get {
			// Parses the second character of the sprite name; int.Parse throws if that character
			// is not a digit.
			return int.Parse(this.NameFromID[1].ToString());
		}
	}

	string BuildingID {
		get	{
			return this.NameFromID[0].ToString();
		}
	}

	string NameFromID{
		get{		
			// The name of the sprite definition currently shown, which is the source for
			// BuildingID and BuildingStatus.
			return sprite.collection.spriteDefinitions[sprite.spriteId].name;
		}	
	}

	void SetYPos()
	{
		Vector3 p = transform.position;
		// Sets world y to half the rendered height plus 0.62, so a sprite centred on its transform
		// has its bottom at y 0.62.
		p.y = transform.GetComponent<MeshRenderer>().bounds.size.y / 2 + 0.62f;
		transform.position = p;
	}

	void SetInitialFrame()
	{
		// The name is lowercased and given frame 1, the undamaged frame; for example "B" becomes
		// "b1".
		sprite.SpriteName = buildingName.ToLower() + "1";
		
		Vector3 v = GetComponent<MeshRenderer>().bounds.size;
		v.x /= transform.localScale.x;
		v.y /= transform.localScale.y;
		v.z = 5;
		
		GetComponent<BoxCollider>().size = v;
		
		MaxBuildingHeight = GetComponent<MeshRenderer>().bounds.size.y/transform.localScale.y;
	}
	
	void OnRenderObject()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
