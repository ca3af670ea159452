/*
 * Grows and fades a shield toward the IsOn state. The sprite's alpha is the only progress value:
 * it moves linearly at TransitionSpeed per second and also sets the scale between zero and the
 * scale captured in Start.
 */
using UnityEngine;

public class BasicShield : MonoBehaviour 
{
	public bool IsOn = false;

	private tk2dSprite sprite;

	public float TransitionSpeed = 1f;

	public Vector3 baseScale = Vector3.one;

	void Start () 
	{
		sprite	= GetComponent<tk2dSprite>();
		baseScale = transform.localScale;

	}
	
	void Update () 
	{
		Color color = sprite.color;
		Vector3 scale = sprite.transform.localScale;

		// For example, with TransitionSpeed 1 and alpha 0.5 while on, the next frames move alpha
		// toward 1 and the scale stays at alpha times baseScale.
		float lerp = sprite.color.a;

		if (IsOn) 
		{
			lerp = Interpolation.LinearMoveTowardsNoTimeScale(lerp, 1, TransitionSpeed * Time.deltaTime);
			scale = Interpolation.LinearInterpolate(Vector3.zero, baseScale, lerp);
		}
		else {
			lerp = Interpolation.LinearMoveTowardsNoTimeScale(lerp, 0, TransitionSpeed * Time.deltaTime);
			// Lerping baseScale to zero by 1-lerp gives the same lerp times baseScale as the on
			// branch, so toggling midway reverses with no jump in size.
			scale = Interpolation.LinearInterpolate(baseScale, Vector3.zero, 1-lerp);
		}

		transform.localScale = scale;

		color.a = lerp;
		sprite.color = color;


	}

	public bool ShieldVisible {
		get {
			// Stays true through the whole fade out, until alpha reaches exactly zero.
			return sprite.color.a > 0;
		}
	}
}
