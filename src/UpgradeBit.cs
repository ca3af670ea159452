public class UpgradeBit
{
	public enum UpgradeType { Laser, Magnet, MeteorSize, Health, TripleRocket, Stopwatch, TimeSlowdown }

	private static readonly string[] SaveKeys = { "Laser", "magnet", "meteorsize", "health", "triplerocket", "stopwatch", "timeslowdown" };

	/// <summary>
	/// The upgrade's key in UpgradeStats' tables and in PlayerPrefs.
	/// </summary>
	public static string UpgradeToSave (UpgradeType type)
	{
		return SaveKeys[(int)type];
	}
}
