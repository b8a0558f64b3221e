/// <summary>Battle ends that BattleTimer.SetGameOver shows: step 0 shows the win banner, step 1 the loss banner.</summary>
public static class BattleResultType
{
	public const int Result_Win = 0;
	public const int Result_Lose = 1;
}
