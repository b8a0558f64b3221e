/*
 * Holds one shared SpawnPoolsDict, created once when the class initializes.
 */
namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict SpawnPoolsInst = new SpawnPoolsDict();
	}
}
