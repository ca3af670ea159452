/*
 * Drives the character editor through Host commands and checks the portrait, the face and item
 * buttons, and the unlock window against keys saved in PlayerPrefs. GameTest's constructor empties
 * the save, so each test writes its keys before Host.Start for the new scene to see them. Clicks
 * on buttons are built from the Buttons prefix plus a face or item name.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : GameTest
{
	const string Buttons = "characterselect/BaseCharacterButtons/";

	[Fact]
	public void PortraitShowsTheSavedFaceAndItems ()
	{
		PlayerPrefs.SetString("PortraitFace", "gal1");
		PlayerPrefs.SetString("PortraitHat", "gal1_hat");
		Host.Start("charactercustomize");
		Assert.Equal("gal1", Sprite("characterselect/Portrait/Face"));
		Assert.Equal("gal1_hat", Sprite("characterselect/Portrait/Hat"));
		// With no hair saved, the Hair part is hidden. The glasses key is expected to exist after
		// start even though the test never wrote it.
		Assert.False(Find("characterselect/Portrait/Hair").active);
		Assert.True(PlayerPrefs.HasKey("PortraitGlasses"));
	}

	[Fact]
	public void UnlockedFaceIsSetAndTheItemButtonsFollowIt ()
	{
		// A face name saved as 1 counts as unlocked, so clicking it sets the face directly. The
		// item buttons then switch to that face's items, so hair shows gal2_hair.
		PlayerPrefs.SetInt("gal2", 1);
		Host.Start("charactercustomize");
		Run("click " + Buttons + "gal2");
		Assert.Equal("gal2", Find<Portrait>("characterselect/Portrait").GetFace());
		Assert.Equal("gal2", Sprite("characterselect/Portrait/Face"));
		Assert.Equal("gal2_hair", Sprite(Buttons + "hair"));
	}

	[Fact]
	public void UnlockedItemIsPutOnThePortrait ()
	{
		PlayerPrefs.SetInt("guy1_glasses", 1);
		Host.Start("charactercustomize");
		Run("click " + Buttons + "glasses");
		Assert.Equal("guy1_glasses", Sprite("characterselect/Portrait/Glasses"));
		Assert.True(Find("characterselect/Portrait/Glasses").active);
	}

	[Fact]
	public void LockedFaceOrItemIsBoughtInTheUnlockWindow ()
	{
		PlayerPrefs.SetInt("Minerals", 100);
		Host.Start("charactercustomize");
		Run("click " + Buttons + "guy2");
		// A locked face opens the unlock window, which moves to this local position with the face
		// as its icon and 300 as its price.
		Assert.Equal(new Vector3(0, -1.3f, -5), Find("characterselect/UnlockWindow").transform.localPosition);
		Assert.Equal("guy2", Sprite("characterselect/UnlockWindow/Icon"));
		Assert.Equal("300", Find<Numbers>("characterselect/UnlockWindow/Price").DisplayNumber);

		// Buying with 100 minerals against a price of 300 is refused: the minerals stay 100 and
		// guy2 stays 0.
		Run("click characterselect/UnlockWindow/Buy");
		Assert.Equal(100, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(0, PlayerPrefs.GetInt("guy2"));

		PlayerPrefs.SetInt("Minerals", 500);
		// With 500 minerals the purchase goes through: 500 - 300 = 200 left, guy2 saved as 1, the
		// face put on the portrait and the window removed.
		Run("click characterselect/UnlockWindow/Buy");
		Assert.Equal(200, PlayerPrefs.GetInt("Minerals"));
		Assert.Equal(1, PlayerPrefs.GetInt("guy2"));
		Assert.Equal("guy2", Find<Portrait>("characterselect/Portrait").GetFace());
		Assert.True(Gone("characterselect/UnlockWindow"));

		// The item buttons now follow guy2, so the hat button offers guy2_hat.
		Run("click " + Buttons + "hat");
		Assert.Equal("guy2_hat", Sprite("characterselect/UnlockWindow/Icon"));
		PlayerPrefs.SetInt("Minerals", 300);
		Run("click characterselect/UnlockWindow/Buy");
		Assert.Equal("guy2_hat", Sprite("characterselect/Portrait/Hat"));

		// Closing without buying removes the window and leaves the hair locked at 0.
		Run("click " + Buttons + "hair", "click characterselect/UnlockWindow/Close");
		Assert.True(Gone("characterselect/UnlockWindow"));
		Assert.Equal(0, PlayerPrefs.GetInt("guy2_hair"));
	}
}
