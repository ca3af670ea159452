/*
 * Holds per-item upgrade tables and turns the upgrade level saved in PlayerPrefs under each item's
 * key into display ratios, shaded-bit counts and the price of the next step. The static
 * constructor fills both dictionaries before any member is read. The enum-based methods map a type
 * to its save key through UpgradeBit.UpgradeToSave, so CurrentUpgradePrice needs that key in
 * UpgradeCosts.
 */
using System.Collections.Generic;
using UnityEngine;

public static class UpgradeStats
{
    /// <summary>
    /// Runs once before the first use of any member, so both tables exist before the getters index
    /// into them. Keys are case-sensitive and double as PlayerPrefs keys.
    /// </summary>
    static UpgradeStats() 
    {
       // Number of upgrade steps per item, one per cost.
       m_IterationsForEach =  new Dictionary<string, int>()
        {
             { "Laser",5 },
             { "magnet",5 },
             { "meteorsize",4 },
             { "health", 5 },
             { "triplerocket",4},
             { "stopwatch",4},
             { "timeslowdown",4}
        };

       // Each cost list is indexed by the current level, and every entry has as many costs as its
       // iteration count. ShotCost is what the string overload of CurrentUpgradePrice returns once
       // all levels are bought.
       UpgradeCosts = new Dictionary<string, ItemUpgradeCost>()
       {
          {"Laser", new ItemUpgradeCost() { Cost = new List<int>{500,1000,2000,3000,4000},ShotCost = 2100}},
          {"magnet", new ItemUpgradeCost(){ Cost = new List<int>{500,1000,2000,3000,4000},ShotCost = 2100}},
          {"meteorsize",new ItemUpgradeCost(){ Cost = new List<int>{500,1000,2000,4000},ShotCost = 2100}},
          {"health",new ItemUpgradeCost(){ Cost = new List<int>{500,1000,2000,3000,4000},ShotCost = 2100}},
          {"triplerocket",new ItemUpgradeCost(){ Cost = new List<int>{500,1000,2000,3000},ShotCost = 2100}},
          {"stopwatch",new ItemUpgradeCost(){ Cost = new List<int>{500,1000,2000,3000},ShotCost = 2100}},
          {"timeslowdown",new ItemUpgradeCost(){ Cost = new List<int>{500,1000,2000,3000},ShotCost = 2100}},
       };
    }
	
	public static float MeteorSize
	{
		get
		{
			// An unset key reads as 0. Level 2 of meteorsize's 4 steps gives 0.5.
			int level = PlayerPrefs.GetInt( "meteorsize" );
			return ( float )level/m_IterationsForEach[ "meteorsize" ];
		}
	}
	
	public static float LaserPercent
	{
		get
		{
			// Adds one to both the level and the step count, so the ratio is never zero: level 0
			// gives 1/6, about 0.17, and level 5 gives 6/6 = 1.
			int steps = PlayerPrefs.GetInt( "Laser" )+1;
			return ( float )steps/( m_IterationsForEach[ "Laser" ]+1 );
		}
	}
	
	public static int MagnetPercent
	{
		get
		{
			// Returns the saved level itself, not a ratio.
			return PlayerPrefs.GetInt( "magnet" );
		}
	}

	public static void SetShadedBits( UpgradeBit.UpgradeType type , int val)
	{
		// Writes under the save key mapped from the type. ShadedBits and the enum overload of
		// CurrentUpgradePrice read the same key.
		PlayerPrefs.SetInt( UpgradeBit.UpgradeToSave( type ) , val );
	}
	
	public static int ShadedBits( UpgradeBit.UpgradeType type )
	{
		return PlayerPrefs.GetInt( UpgradeBit.UpgradeToSave( type ) );
	}


	
	public static int CurrentUpgradePrice( UpgradeBit.UpgradeType type )
	{
		int CurrentArrayNumber = PlayerPrefs.GetInt( UpgradeBit.UpgradeToSave( type ) );
		// A level past the last index means every step is bought. Laser has 5 costs, so level 5
		// returns 0 while level 2 returns 2000.
		if( CurrentArrayNumber > UpgradeCosts[UpgradeBit.UpgradeToSave( type )].Cost.Count-1 )
		{
			 return 0;
		}
		return UpgradeCosts[UpgradeBit.UpgradeToSave( type )].Cost[CurrentArrayNumber];
	}
	
	public static int CurrentUpgradePrice( string name )
	{
		int CurrentArrayNumber = PlayerPrefs.GetInt( name );
		
		// Past the last level this overload returns ShotCost, which is 2100 for every item,
		// instead of 0.
		if( CurrentArrayNumber > UpgradeCosts[name].Cost.Count-1 )
		{
			return UpgradeCosts[name].ShotCost;
		}
		
		return UpgradeCosts[name].Cost[CurrentArrayNumber];
	}
	
	public static int GetIterations( string name )
	{
		// Throws KeyNotFoundException for a name not in the table.
		return m_IterationsForEach[name];
	}
	
	public static Dictionary<string , int> m_IterationsForEach;
	public static Dictionary<string , ItemUpgradeCost> UpgradeCosts;
}
