/*
 * Drives the storefront and the screens it opens: the upgrade screen, the character editor, the
 * point-purchase window and the result screen. The tests check how the store's SwipeRoot swipes
 * out and back in, which screen takes input, and which scenes are loaded or removed. Scene loads
 * are read back from Engine.Log, and every test starts from an empty save.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	static Swipe.SwipeState SwipeRoot ()
	{
		// Reads the swipe state of the store's SwipeRoot, which the tests compare before and after
		// a screen opens or quits.
		return Find<Swipe>("storefront/SwipeRoot").SwipesState;
	}

	[Fact]
	public void UpgradeDefenseOpensTheUpgradeScreenAndItsQuitBringsTheStoreBack ()
	{
		Host.Start("storefront");
		// A double click loads the upgrade scene once. After a second the store is swiping out and
		// the upgrade title has reached the origin.
		Run("click storefront/UpgradeDefense", "click storefront/UpgradeDefense", "wait 1");
		Assert.Single(Engine.Log.FindAll(line => line == "scene upgrade loaded"));
		Assert.Equal(Swipe.SwipeState.OUTGOING, SwipeRoot());
		Assert.Equal(Vector3.zero, Find("upgrade/Title").transform.localPosition);

		// Quitting removes the upgrade scene and swipes the store back to the origin, and the
		// storefront becomes ScreenSync.LastScene.
		Run("click upgrade/Title/quit", "wait 1");
		Assert.True(Gone("upgrade"));
		Assert.Equal(Swipe.SwipeState.INCOMING, SwipeRoot());
		Assert.Equal(Vector3.zero, Find("storefront/SwipeRoot").transform.localPosition);
		Assert.Same(Find<storefront>("storefront"), ScreenSync.LastScene);
	}

	[Fact]
	public void UpgradeScreenOverAnotherScreenTakesItsInputUntilItQuits ()
	{
		Host.Start("storefront");
		// One full open and quit happens first, so this checks a reopened upgrade screen. The
		// store's Quit button is disabled while the upgrade screen is over the store and enabled
		// again after it quits.
		Run("click storefront/UpgradeDefense", "wait 1", "click upgrade/Title/quit", "wait 1");
		Run("click storefront/UpgradeDefense", "wait 1");
		Assert.False(Find<UIButton>("storefront/Quit").enabled);
		Run("click upgrade/Title/quit", "wait 1");
		Assert.True(Find<UIButton>("storefront/Quit").enabled);
	}

	[Fact]
	public void CustomizeCharacterOpensTheEditorAndItsQuitBringsTheStoreBack ()
	{
		Host.Start("storefront");
		Run("click storefront/CharacterCustomize", "wait 1");
		Assert.Equal(Vector3.zero, Find("characterselect").transform.localPosition);
		Assert.Equal(Swipe.SwipeState.OUTGOING, SwipeRoot());

		Run("click characterselect/Quit", "wait 1");
		Assert.True(Gone("characterselect"));
		Assert.Equal(Swipe.SwipeState.INCOMING, SwipeRoot());
		// Leaving the editor without choosing a face saves guy1 as the portrait face.
		Assert.Equal("guy1", PlayerPrefs.GetString("PortraitFace"));
	}

	[Fact]
	public void GetMineralPointsOpensThePointPurchaseWindow ()
	{
		Host.Start("storefront");
		Run("click storefront/GetMineralPoints");
		// The window reaches this local position on the click itself, with no wait.
		Assert.Equal(new Vector3(0, -0.788654f, -10.39091f), Find("storefront/PointPurchase").transform.localPosition);
	}

	[Fact]
	public void QuitLoadsTheResultScreenAndFadesTheStoreOut ()
	{
		Host.Start("storefront");
		// The first wait lets the store finish swiping in. Two quits request the result screen
		// once, and the CharacterCustomize click after them leaves no editor behind.
		Run("wait 1", "click storefront/Quit", "click storefront/Quit", "click storefront/CharacterCustomize");
		Assert.Single(Engine.Log.FindAll(line => line == "scene ResultScreen: not a scene of this project"));
		Assert.Equal(Swipe.SwipeState.OUTGOING, SwipeRoot());
		Assert.Equal(1.5f, Find<Fade>("storefront/Background").OutgoingMoveSpeed);
		// Half a second into the fade at speed 1.5 the background's alpha lies between 0.1 and
		// 0.5. After another half second the store is removed but the main camera stays.
		Run("wait 0.5");
		Assert.InRange(Find<tk2dSprite>("storefront/Background").color.a, 0.1f, 0.5f);
		Assert.True(Gone("characterselect"));
		Run("wait 0.5");
		Assert.True(Gone("storefront"));
		Assert.NotNull(Find("Main Camera"));
	}

	[Fact]
	public void UpgradeScreenAndEditorShowTheSavedMinerals ()
	{
		PlayerPrefs.SetInt("Minerals", 250);
		Host.Start("storefront");
		Run("click storefront/UpgradeDefense", "wait 0.1");
		Assert.Equal("250", Find<Numbers>("upgrade/MineralCount").DisplayNumber);
		// For 250 the digit1 sprite shows 5.
		Assert.Equal("5", Sprite("upgrade/MineralCount/digit1"));
		Run("click upgrade/Title/quit", "wait 1", "click storefront/CharacterCustomize", "wait 0.1");
		Assert.Equal("250", Find<Numbers>("characterselect/MineralCount").DisplayNumber);
	}
}
