using UnityEngine;

/// <summary>
/// Offers a locked face or item for Minerals; a bought one is saved as unlocked and put on CharacterFace.
/// </summary>
public class UnlockFace : MonoBehaviour
{
	public Portrait CharacterFace;

	private int Price;
	private string Icon = "";

	public void SetPrice (int price)
	{
		Price = price;
		transform.FindChild("Price").GetComponent<Numbers>().DisplayNumber = price.ToString();
	}

	public void SetIcon (string icon)
	{
		Icon = icon;
		transform.FindChild("Icon").GetComponent<tk2dSprite>().SpriteName = icon;
	}

	void Start ()
	{
		transform.FindChild("Buy").GetComponent<UIButton>().OnExecute += OnBuy;
		transform.FindChild("Close").GetComponent<UIButton>().OnExecute += OnClose;
	}

	private void OnBuy (GameObject sender)
	{
		int minerals = PlayerPrefs.GetInt("Minerals");
		if (minerals < Price)
			return;

		PlayerPrefs.SetInt("Minerals", minerals - Price);
		PlayerPrefs.SetInt(Icon, 1);

		// Items are checked first, since an item's name begins with its face.
		if (Icon.IndexOf("hat") >= 0)
			CharacterFace.SetHat(Icon);
		else if (Icon.IndexOf("hair") >= 0)
			CharacterFace.SetHair(Icon);
		else if (Icon.IndexOf("glasses") >= 0)
			CharacterFace.SetGlasses(Icon);
		else
			CharacterFace.SetFace(Icon);

		Destroy(gameObject);
	}

	private void OnClose (GameObject sender)
	{
		Destroy(gameObject);
	}
}
