using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Action<GameObject> OnExecute;

	/// <summary>
	/// A touch on the button; a disabled button ignores it.
	/// </summary>
	void OnMouseDown ()
	{
		if (enabled && OnExecute != null)
			OnExecute(gameObject);
	}
}
