using UnityEngine;

/// <summary>
/// The player's face and its hat, hair and glasses, each shown on a sprite under it.
/// </summary>
public class Portrait : MonoBehaviour
{
	private string Face = "guy1";
	private string Hat = "";
	private string Hair = "";
	private string Glasses = "";

	public string GetFace ()
	{
		return Face;
	}

	public void SetFace (string face)
	{
		Face = face;
		Show();
	}

	public void SetHat (string hat)
	{
		Hat = hat;
		Show();
	}

	public void SetHair (string hair)
	{
		Hair = hair;
		Show();
	}

	public void SetGlasses (string glasses)
	{
		Glasses = glasses;
		Show();
	}

	public void LoadPortraitFromPlayerPrefs ()
	{
		Face = PlayerPrefs.GetString("PortraitFace", "guy1");
		Hat = PlayerPrefs.GetString("PortraitHat");
		Hair = PlayerPrefs.GetString("PortraitHair");
		Glasses = PlayerPrefs.GetString("PortraitGlasses");
		Show();
	}

	public void SaveToPlayerPrefs ()
	{
		PlayerPrefs.SetString("PortraitFace", Face);
		PlayerPrefs.SetString("PortraitHat", Hat);
		PlayerPrefs.SetString("PortraitHair", Hair);
		PlayerPrefs.SetString("PortraitGlasses", Glasses);
	}

	private void Show ()
	{
		ShowPart("Face", Face);
		ShowPart("Hat", Hat);
		ShowPart("Hair", Hair);
		ShowPart("Glasses", Glasses);
	}

	// An empty part hides its sprite.
	private void ShowPart (string child, string sprite)
	{
		GameObject part = transform.FindChild(child).gameObject;
		part.SetActiveRecursively(sprite != "");
		if (sprite != "")
			part.GetComponent<tk2dSprite>().SpriteName = sprite;
	}
}
