using UnityEngine;

/// <summary>
/// An upgrade's details, with Buy for its next step and Close.
/// </summary>
public class UpgradeWindowDetails : MonoBehaviour
{
	public string Title = "";
	public string Description = "";
	public UpgradeBit.UpgradeType UpgradeType;

	void Start ()
	{
		print(Title + ": " + Description);
		transform.FindChild("Buy").GetComponent<UIButton>().OnExecute += OnBuy;
		transform.FindChild("Close").GetComponent<UIButton>().OnExecute += OnClose;
		GetComponent<Swipe>().OnOutTransition += OnOut;
	}

	private void OnBuy (GameObject sender)
	{
		// The price is 0 once every step is bought.
		int price = UpgradeStats.CurrentUpgradePrice(UpgradeType);
		int minerals = PlayerPrefs.GetInt("Minerals");
		if (price == 0 || minerals < price)
			return;

		PlayerPrefs.SetInt("Minerals", minerals - price);
		int level = UpgradeStats.ShadedBits(UpgradeType) + 1;
		UpgradeStats.SetShadedBits(UpgradeType, level);
		transform.FindChild("UpgradeSets").GetComponent<UpgradeSets>().SetShaded(level);
	}

	private void OnClose (GameObject sender)
	{
		GetComponent<Swipe>().SwipesState = Swipe.SwipeState.OUTGOING;
	}

	private void OnOut (Swipe s)
	{
		Destroy(gameObject);
	}
}
