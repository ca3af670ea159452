using UnityEngine;

/// <summary>
/// Shows DisplayNumber, one digit sprite per character.
/// </summary>
public class Numbers : MonoBehaviour
{
	public string DisplayNumber = "";
	public float Spacing = 0.3f;

	private string Shown = "";

	void Update ()
	{
		if (DisplayNumber == Shown)
			return;
		Shown = DisplayNumber;

		for (int i = 0; i < transform.GetChildCount(); i++)
			Destroy(transform.GetChild(i).gameObject);

		for (int i = 0; i < Shown.Length; i++)
		{
			GameObject digit = new GameObject("digit" + i);
			digit.AddComponent<tk2dSprite>().SpriteName = Shown[i].ToString();
			digit.transform.parent = transform;
			digit.transform.localPosition = new Vector3(i * Spacing, 0, 0);
		}
	}
}
