using UnityEngine;

/// <summary>
/// Fades its sprite from clear to full white.
/// </summary>
public class InitialWhiteOut : MonoBehaviour
{
	public float Speed = 3f;

	private tk2dSprite sprite;

	void Start ()
	{
		sprite = GetComponent<tk2dSprite>();
		sprite.color = new Color(1, 1, 1, 0);
	}

	void Update ()
	{
		sprite.color = Interpolation.MoveTowards(sprite.color, Color.white, Speed, 0.01f);
	}

	public bool IsDone
	{
		get { return sprite != null && sprite.color.a >= 1; }
	}
}
