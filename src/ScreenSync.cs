using UnityEngine;

/// <summary>
/// A screen that opens over another: it takes the input from the screen below and gives it back.
/// </summary>
public class ScreenSync : MonoBehaviour
{
	/// <summary>
	/// The screen last brought to the front.
	/// </summary>
	public static ScreenSync LastScene;

	public void OnFocus (ScreenSync previous)
	{
		if (previous != null)
			previous.SetInput(false);
	}

	public virtual void FadeBackIn ()
	{
		SetInput(true);
		LastScene = this;
	}

	protected virtual void OnDestroy ()
	{
		if (LastScene == this)
			LastScene = null;
	}

	private void SetInput (bool on)
	{
		foreach (UIButton b in GetComponentsInChildren<UIButton>())
			b.enabled = on;
	}
}
