/// <summary>
/// Battle events a handler can react to, with None as 0.
/// </summary>
public enum GameEventType
{
   	None = 0,
   	BattleStart = 1,
   	TakeDamage = 2,
   	Hit = 3,
   	PullTrigger = 4,
   	ReleaseTrigger = 5,
   	OnFire = 6,
   	OnReloadCoolTimeCompleted = 7,
   	OnAimDurationExpired = 8,
   	UseItem = 9,
}
