/*
 * Checks the main menu: the play button's white-out and the move to Gameloading, the remove-ads
 * purchase driven by IABAndroidManager events, the Twitter button and the A key's objective. Ad,
 * billing and URL calls are read back as lines of Engine.Log.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void PlayWhitesOutThenLoadsTheGameWithFullHealth ()
	{
		// Health starts low so the test can see starting play restore it to full.
		Healthbar.Health = 40;
		Host.Start("mainmenu");
		// A second click while the first white-out runs does not start another.
		Run("click mainmenu/PlayGame", "click mainmenu/PlayGame");
		Assert.Single(Engine.Objects.FindAll(g => g.GetComponent<InitialWhiteOut>() != null));
		Assert.True(Find<InitialWhiteOut>("InitialWhiteOut").GetComponent<tk2dSprite>().color.a < 1);

		Run("wait 3");
		Assert.Contains("ad banner removed", Engine.Log);
		Assert.Contains("scene Gameloading loaded", Engine.Log);
		Assert.Equal(Healthbar.FullHealth, Healthbar.Health);
		Assert.True(Gone("mainmenu"));
	}

	[Fact]
	public void RemoveAdsAnsweredUnpaidKeepsTheButtonUntilTheProductIsOwned ()
	{
		Host.Start("mainmenu");
		Assert.Contains("billing restoreTransactions", Engine.Log);
		Run("click mainmenu/DisableAds");
		Assert.Contains("billing purchaseProduct " + StaticGameVariables.IAdSave, Engine.Log);
		Assert.Contains("Purchase cancelled: " + StaticGameVariables.IAdSave, Engine.Log);
		Assert.True(Find("mainmenu/DisableAds").active);

		// A success event for the ad product hides the button within a frame, and it stays hidden
		// when the menu is started again.
		IABAndroidManager.purchaseSucceededEvent(StaticGameVariables.IAdSave);
		Run("wait 0.1");
		Assert.False(Find("mainmenu/DisableAds").active);
		Host.Start("mainmenu");
		Assert.False(Find("mainmenu/DisableAds").active);

		IABAndroidManager.billingSupportedEvent(false);
		Assert.Contains("Billing is not supported on this device", Engine.Log);
	}

	[Fact]
	public void TwitterOpensTheStudiosPage ()
	{
		Host.Start("mainmenu");
		Run("click mainmenu/Twitter");
		Assert.Contains("open URL http://twitter.com/#!/examplestudiohq", Engine.Log);
	}

	[Fact]
	public void KeyAAddsAnObjective ()
	{
		Host.Start("mainmenu");
		int before = GameObjectiveDisplayer.Objectives.Count;
		// Key A appends exactly one objective, starting with "dude", and logs it.
		Run("key A");
		Assert.Equal(before + 1, GameObjectiveDisplayer.Objectives.Count);
		Assert.StartsWith("dude", GameObjectiveDisplayer.Objectives[before]);
		Assert.Contains("Objective: " + GameObjectiveDisplayer.Objectives[before], Engine.Log);
	}
}
