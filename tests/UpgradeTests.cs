/*
 * Opens the upgrade screen from the storefront and checks an upgrade's details window: its text,
 * its row of step slots with the bought levels shaded, the Buy button's price check and the Close
 * button. Levels and minerals are written to PlayerPrefs before the screen opens or between
 * clicks.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
	static void OpenUpgradeScreen ()
	{
		Host.Start("storefront");
		Run("click storefront/UpgradeDefense", "wait 1");
	}

	/// <summary>
	/// Counts the slots under the window's UpgradeSets whose sprite is slot_shaded. The tests
	/// expect this to equal the saved level, for example 2 for level 2.
	/// </summary>
	static int Shaded (string window)
	{
		int shaded = 0;
		foreach (tk2dSprite slot in Find(window + "/UpgradeSets").GetComponentsInChildren<tk2dSprite>())
			shaded += slot.SpriteName == "slot_shaded" ? 1 : 0;
		return shaded;
	}

	[Fact]
	public void UpgradeButtonOpensItsDetailsAndCloseDeselectsIt ()
	{
		// Magnet at level 2 shows five slots with two shaded, and its button stays selected until
		// Close. The window is removed a second after Close.
		PlayerPrefs.SetInt("magnet", 2);
		OpenUpgradeScreen();
		Run("click upgrade/Title/Magnet", "wait 1");
		UpgradeWindowDetails window = Find<UpgradeWindowDetails>("upgrade/UpgradeWindowDetails");
		Assert.Equal("Magnet", window.Title);
		Assert.Equal(UpgradeBit.UpgradeType.Magnet, window.UpgradeType);
		Assert.Equal("Upgrades the Magnet", window.Description);
		Assert.Equal(5, Find("upgrade/UpgradeWindowDetails/UpgradeSets").transform.GetChildCount());
		Assert.Equal(2, Shaded("upgrade/UpgradeWindowDetails"));
		Assert.True(Find<UpgradeButton>("upgrade/Title/Magnet").Selected);

		Run("click upgrade/UpgradeWindowDetails/Close");
		Assert.False(Find<UpgradeButton>("upgrade/Title/Magnet").Selected);
		Run("wait 1");
		Assert.True(Gone("upgrade/UpgradeWindowDetails"));
	}

	[Fact]
	public void BuyTakesThePriceWhenTheMineralsCoverIt ()
	{
		// From 1200 minerals at health level 1, Buy takes 1000, leaving 200, and raises the level
		// to 2, so two slots are shaded.
		PlayerPrefs.SetInt("Minerals", 1200);
		PlayerPrefs.SetInt("health", 1);
		OpenUpgradeScreen();
		Run("click upgrade/Title/Health", "click upgrade/UpgradeWindowDetails/Buy");
		Assert.Equal(200, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(2, PlayerPrefs.GetInt("health"));
		Assert.Equal(2, Shaded("upgrade/UpgradeWindowDetails"));

		// With only 200 left, a second Buy changes neither the minerals nor the level.
		Run("click upgrade/UpgradeWindowDetails/Buy");
		Assert.Equal(200, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(2, PlayerPrefs.GetInt("health"));

		PlayerPrefs.SetInt("Minerals", 9000);
		// TripleRocket at level 4 is not bought even with 9000 minerals, and neither value
		// changes.
		PlayerPrefs.SetInt("triplerocket", 4);
		Run("click upgrade/UpgradeWindowDetails/Close", "wait 1");
		Run("click upgrade/Title/TripleRocket", "click upgrade/UpgradeWindowDetails/Buy");
		Assert.Equal(9000, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(4, PlayerPrefs.GetInt("triplerocket"));
	}

	[Fact]
	public void StopwatchWindowOpensWithFourSteps ()
	{
		OpenUpgradeScreen();
		Run("click upgrade/Title/Stopwatch");
		// Stopwatch shows four slots, where Magnet shows five.
		Assert.Equal(4, Find("upgrade/UpgradeWindowDetails/UpgradeSets").transform.GetChildCount());
	}
}
