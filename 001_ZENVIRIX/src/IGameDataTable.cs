/// <summary>
/// A game data table that sets itself up through Init.
/// </summary>
public interface IGameDataTable {
	void Init();
}
