/// <summary>
/// Battle start and end callbacks for state that lasts one battle.
/// </summary>
public interface IBattleLocalLifetime {
	void OnBattleStart();
	void OnBattleEnd();
}
