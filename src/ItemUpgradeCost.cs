using System.Collections.Generic;

public class ItemUpgradeCost
{
	public List<int> Cost;
	public int ShotCost;
}
