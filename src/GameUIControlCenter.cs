using UnityEngine;

public class GameUIControlCenter : MonoBehaviour
{
	public static bool FinalExplosion = false;

	/// <summary>
	/// Set to end the round; it ends once.
	/// </summary>
	public bool EndTheGame = false;

	private bool Ended = false;

	void Start ()
	{
		StaticGameVariables.UIControlCenter = this;
	}

	void Update ()
	{
		if (EndTheGame && !Ended)
		{
			Ended = true;
			Application.LoadLevelAdditiveAsync("ResultScreen");
		}
	}
}
