/*
 * Debug categories numbered from 100, so RAND is 101 and ROULETTE is 105.
 */
namespace ZENVIRIX
{
	public enum DBGLV
	{
		INFO = 100,
		RAND,
		ENERGY_CHARGE,
		MATCH,
		BATTLE_SHOOT,
		ROULETTE
	}
}
