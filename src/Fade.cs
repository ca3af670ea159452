using UnityEngine;

/// <summary>
/// A Swipe that fades its sprite in and out instead of moving it.
/// </summary>
public class Fade : Swipe
{
	protected override void Show (float progress)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		Color c = sprite.color;
		c.a = progress;
		sprite.color = c;
	}
}
