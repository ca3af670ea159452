public static class StaticGameVariables
{
	/// <summary>
	/// The ad-removal product's id, which is also the PlayerPrefs key that marks it owned.
	/// </summary>
	public const string IAdSave = "removeads";

	public static GameUIControlCenter UIControlCenter;
}
