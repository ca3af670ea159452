using System;
using UnityEngine;

/// <summary>
/// The player's health, from 0 to FullHealth; the bar's sprite is scaled across by it.
/// </summary>
public class Healthbar : MonoBehaviour
{
	public const float FullHealth = 100f;

	private static float health = FullHealth;

	public static float Health
	{
		get { return health; }
		set { health = Math.Max(0, Math.Min(FullHealth, value)); }
	}

	public static void OffsetHealth (float amount)
	{
		Health += amount;
	}

	void Update ()
	{
		Vector3 s = transform.localScale;
		s.x = Health / FullHealth;
		transform.localScale = s;
	}
}
