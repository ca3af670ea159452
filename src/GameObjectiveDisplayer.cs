using System.Collections.Generic;
using UnityEngine;

public static class GameObjectiveDisplayer
{
	public static List<string> Objectives = new List<string>();

	/// <summary>
	/// Keeps the objective, in the order added, and shows it.
	/// </summary>
	public static void AddObjective (string objective)
	{
		Objectives.Add(objective);
		MonoBehaviour.print("Objective: " + objective);
	}
}
