using UnityEngine;

/// <summary>
/// A row of slot sprites, one per upgrade step; the bought steps are shaded.
/// </summary>
public class UpgradeSets : MonoBehaviour
{
	public float Spacing = 0.4f;

	public void BuildSet (int count)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject slot = new GameObject("slot" + i);
			slot.AddComponent<tk2dSprite>().SpriteName = "slot";
			slot.transform.parent = transform;
			slot.transform.localPosition = new Vector3(i * Spacing, 0, 0);
		}
	}

	public void SetShaded (int count)
	{
		for (int i = 0; i < transform.GetChildCount(); i++)
			transform.GetChild(i).GetComponent<tk2dSprite>().SpriteName = i < count ? "slot_shaded" : "slot";
	}
}
