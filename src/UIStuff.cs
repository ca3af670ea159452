public static class UIStuff
{
	/// <summary>
	/// The game's pause flag.
	/// </summary>
	public static bool Pause;
}
