/*
 * Calls static helpers in Interpolation and UpgradeStats directly, without starting a scene. Of
 * these tests only the last two write to PlayerPrefs, which GameTest's constructor has emptied.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void MoversReachTheTargetAndNeverPassIt ()
	{
		float f = 0;
		Vector3 v = Vector3.zero, target = new Vector3(3, 4, 0);
		float g = 0;
		// The target (3, 4, 0) is 5 long, so a magnitude of at most 5 on every step means the
		// vector never goes past it. After 200 steps all three movers sit exactly on their
		// targets.
		for (int i = 0; i < 200; i++)
		{
			f = Interpolation.LinearMoveTowards(f, 1, 5);
			v = Interpolation.LinearMoveTowards(v, target, 5);
			g = Interpolation.MoveTowards(g, 1, 5, 0.001f);
			Assert.True(f <= 1 && v.magnitude <= 5 && g <= 1);
		}
		Assert.Equal(1, f);
		Assert.Equal(target, v);
		Assert.Equal(1, g);
		// Without time scaling, speed 10 reaches the target in one call.
		Assert.Equal(target, Interpolation.LinearMoveTowardsNoTimeScale(Vector3.zero, target, 10));
	}

	[Fact]
	public void FormattedTimeIsMinutesSecondsHundredths ()
	{
		// 75.5 s is 1 minute, 15 seconds and 50 hundredths.
		Assert.Equal("01:15:50", Interpolation.SecondsToFormattedString(75.5f));
	}

	[Fact]
	public void RoundToNearestSendsHalvesToEven ()
	{
		// 7.5 / 5 = 1.5 and 12.5 / 5 = 2.5 both round to the even 2, giving 10.
		Assert.Equal(10, Interpolation.RoundToNearest(7.5f, 5));
		Assert.Equal(10, Interpolation.RoundToNearest(12.5f, 5));
	}

	[Fact]
	public void RandomIntUpperBoundIsExclusive ()
	{
		bool sawFour = false;
		for (int i = 0; i < 1000; i++)
		{
			// Over 1000 draws every value lies in 1..4 and 4 must appear, so 5 is excluded while 4
			// is reached.
			int n = Interpolation.RandomIntInRange(1, 5);
			Assert.InRange(n, 1, 4);
			sawFour |= n == 4;
		}
		Assert.True(sawFour);
	}

	[Fact]
	public void UpgradeStatsFollowTheSavedLevel ()
	{
		Assert.Equal(1f / 6, UpgradeStats.LaserPercent, 5);
		PlayerPrefs.SetInt("meteorsize", 2);
		Assert.Equal(0.5f, UpgradeStats.MeteorSize);
	}

	[Fact]
	public void PricesPastTheLastStep ()
	{
		PlayerPrefs.SetInt("Laser", 5);
		// At level 5 the enum overload gives 0 but the string overload gives 2100. At level 4 the
		// enum overload gives 4000.
		Assert.Equal(0, UpgradeStats.CurrentUpgradePrice(UpgradeBit.UpgradeType.Laser));
		Assert.Equal(2100, UpgradeStats.CurrentUpgradePrice("Laser"));
		PlayerPrefs.SetInt("Laser", 4);
		Assert.Equal(4000, UpgradeStats.CurrentUpgradePrice(UpgradeBit.UpgradeType.Laser));
	}
}
