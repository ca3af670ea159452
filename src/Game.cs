using UnityEngine;

public class Game : MonoBehaviour
{
	/// <summary>
	/// Health each meteor hit on a building costs.
	/// </summary>
	public static float HitCost = 10f;

	/// <summary>
	/// The running game's camera; null while no game scene runs.
	/// </summary>
	public static GameObject Cam;

	void Start ()
	{
		Cam = transform.FindChild("Main Camera").gameObject;
	}

	/// <summary>
	/// Starts the white-out that leads from the menu into the game.
	/// </summary>
	public static void Play ()
	{
		GameObject white = new GameObject("InitialWhiteOut");
		white.AddComponent<tk2dSprite>().SpriteName = "white";
		white.AddComponent<InitialWhiteOut>();
	}

	public static void MeteorHasHitBuilding ()
	{
		Healthbar.OffsetHealth(-HitCost);
	}
}
