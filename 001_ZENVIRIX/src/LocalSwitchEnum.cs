/// <summary>Named small numbers, e.g. the equipment slot indexes of InventoryForm.</summary>
public static class LocalSwitchEnum
{
	public enum Constants
	{
		ZERO = 0,
		ONE = 1,
		TWO = 2,
		THREE = 3,
		FOUR = 4,
		FIVE = 5,
		SIX = 6,
	}
}
