/// <summary>
/// One step of the lobby popup chain. Run shows the step's popup, or nothing when it has nothing
/// to show, and End hands over to the next step through the controller.
/// </summary>
public abstract class LobbyPopupState
{
	protected LobbyPopupController controller;

	public abstract void Run();

	public abstract void End();
}
