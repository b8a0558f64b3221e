/// <summary>Kinds of arena season rewards (RewardType of the season reward info).</summary>
public enum ArenaSeasonRewardState
{
	Rank = 0,
	Accrue = 1,
	WinStreak = 2,
}
