using UnityEngine;

public class UpgradeButton : MonoBehaviour
{
	public string Description = "";
	public UpgradeBit.UpgradeType UpgradeType;

	private bool selected = false;

	/// <summary>
	/// A selected button is shown highlighted.
	/// </summary>
	public bool Selected
	{
		get { return selected; }
		set
		{
			selected = value;
			GetComponent<tk2dSprite>().color = value ? new Color(1, 1, 0.5f, 1) : Color.white;
		}
	}
}
