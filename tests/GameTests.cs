/*
 * Starts the Gameloading scene and checks gameplay through Host's hit, spawn and wait commands:
 * building stages and their colliders, a meteor hit's cost to health, the satellite's final
 * explosion and result screen, fading lasers and shields, debris and smoke, and the meteor
 * explosion's particle tint. Sounds and scene loads are read back as lines of Engine.Log.
 */
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void BuildingStartsOnItsFirstStage ()
	{
		Host.Start("Gameloading");
		Assert.Equal("b1", Sprite("b"));
		// Building b's centre sits half its 2.43 height above 0.62: 1.215 + 0.62 = 1.835, checked
		// to four decimal places.
		Assert.Equal(2.43f / 2 + 0.62f, Find("b").transform.position.y, 4);
		Assert.Equal(2.43f, Find<BoxCollider>("b").size.y, 4);
	}

	[Fact]
	public void MeteorHitCostsHealthAndDamagesTheBuilding ()
	{
		Host.Start("Gameloading");
		// Health is set to full first, so the hit's cost is measured from a known value.
		Healthbar.Health = Healthbar.FullHealth;
		Run("hit a");
		Assert.Equal(Healthbar.FullHealth - Game.HitCost, Healthbar.Health);
		// One hit moves building a to its second stage, with a collider 1.23 tall and centred at
		// -0.02, and logs a crumble sound.
		Assert.Equal("a2", Sprite("a"));
		Assert.Equal(1.23f, Find<BoxCollider>("a").size.y, 4);
		Assert.Equal(-0.02f, Find<BoxCollider>("a").center.y, 4);
		Assert.Contains(Engine.Log, line => line.StartsWith("sound crumble"));

		// After three hits in all, a is only at a3, with a 0.78 collider centred at -0.245, yet
		// each hit logged its own crumble sound.
		Run("hit a", "hit a");
		Assert.Equal("a3", Sprite("a"));
		Assert.Equal(0.78f, Find<BoxCollider>("a").size.y, 4);
		Assert.Equal(-0.245f, Find<BoxCollider>("a").center.y, 4);
		Assert.Equal(3, Engine.Log.FindAll(line => line.StartsWith("sound crumble")).Count);
	}

	[Fact]
	public void FinalExplosionPausesUntilTheFlashThenEndsTheGame ()
	{
		Host.Start("Gameloading");
		Assert.Same(Find<GameUIControlCenter>("Game/UI"), StaticGameVariables.UIControlCenter);
		// Three seconds after the explosion spawns under Game, the game is paused behind a
		// blackout that is nearly opaque and has no red.
		Run("spawn SatteliteExplosion Game", "wait 3");
		Assert.True(GameUIControlCenter.FinalExplosion);
		Assert.True(UIStuff.Pause);
		Assert.True(Find<tk2dSprite>("Game/SatteliteExplosion/Blackout").color.a >= 0.8f);
		Assert.Equal(0, Find<tk2dSprite>("Game/SatteliteExplosion/Blackout").color.r);

		// One second later the pause lifts, health is 0 and the result screen is requested exactly
		// once. The explosion has left Game's hierarchy, and it is removed a second after that.
		Run("wait 1");
		Assert.False(UIStuff.Pause);
		Assert.Equal(0, Healthbar.Health);
		Assert.Single(Engine.Log.FindAll(line => line == "scene ResultScreen: not a scene of this project"));
		Assert.Null(Find("SatteliteExplosion").transform.parent);
		Run("wait 1");
		Assert.True(Gone("SatteliteExplosion"));
	}

	[Fact]
	public void LaserAndShieldsFadeAndGrow ()
	{
		Host.Start("Gameloading");
		// At 0.4 s the alien shield is plain white and the basic shield already shows.
		Run("spawn AlienLaser", "spawn AlienShield", "spawn BasicShield", "wait 0.4");
		Assert.Equal(Color.white, Find<tk2dSprite>("AlienShield").color);
		Assert.True(Find<BasicShield>("BasicShield").ShieldVisible);
		Run("wait 1.1");
		Assert.Equal(1, Find<tk2dSprite>("AlienLaser").color.a);
		Transform beam = Find("AlienLaser/Beam").transform;
		Assert.InRange(beam.localScale.y, 0.4f, 0.6f);
		// The beam's local y is minus half its y scale, so a scale of 0.5 sits at -0.25.
		Assert.Equal(-beam.localScale.y / 2, beam.localPosition.y, 4);
		Assert.True(Gone("AlienShield"));
		Assert.Equal(Vector3.one, Find("BasicShield").transform.localScale);

		// With the basic shield switched off and a new alien shield faded out by hand, both are
		// gone 1.1 s later, and the basic shield has shrunk to zero scale.
		Find<BasicShield>("BasicShield").IsOn = false;
		Run("spawn AlienShield", "wait 0.1");
		Find<AlienShield>("AlienShield").FadeOut();
		Run("wait 1.1");
		Assert.False(Find<BasicShield>("BasicShield").ShieldVisible);
		Assert.Equal(Vector3.zero, Find("BasicShield").transform.localScale);
		Assert.True(Gone("AlienShield"));
	}

	[Fact]
	public void BuildingExplosionThrowsDebrisThatLeavesSmoke ()
	{
		Host.Start("Gameloading");
		Run("spawn BuildingExplosion", "wait 0.5");
		// Half a second in there are exactly three debris pieces and at least three smoke objects.
		// The pieces are gone by 3.5 s and the smoke by 5.5 s.
		Assert.Equal(3, Engine.Objects.FindAll(g => g.GetComponent<Piece>() != null).Count);
		Assert.True(Engine.Objects.FindAll(g => g.GetComponent<Smoke>() != null).Count >= 3);
		Assert.StartsWith("debris_", Sprite("Piece"));
		Run("wait 3");
		Assert.True(Gone("Piece"));
		Run("wait 2");
		Assert.True(Gone("Smoke"));
	}

	[Fact]
	public void MeteorExplosionTintsItsParticlesAndPlaysItsSound ()
	{
		Host.Start("Gameloading");
		Run("spawn ExplosionMeteorHD");
		Color tint = Find<ExplosionMeteorHD>("ExplosionMeteorHD").ExplosionColor;
		Color[] colours = Find<ParticleAnimator>("ExplosionMeteorHD/Particles0").colorAnimation;
		Assert.Equal(tint, colours[0]);
		// The second colour keeps the tint's alpha at half strength. The explosion sound is logged
		// on spawn, with no wait.
		Assert.Equal(tint.a * 0.5f, colours[1].a);
		Assert.Contains("sound explosion", Engine.Log);
	}
}
