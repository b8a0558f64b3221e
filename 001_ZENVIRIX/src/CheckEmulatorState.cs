/// <summary>
/// Step of the start screen before tap-to-start: finds out whether the game runs on an emulator.
/// The answer is kept (Cache.UsingEmulator) for the battle's input check, which reports
/// emulator play to the server.
/// </summary>
public class CheckEmulatorState : SocialViewState
{
    public override void Run(SocialViewContext _context)
    {
        context = _context;
        Cache.UsingEmulator.Value = UnitySingletonPersistent<EmulatorDetector>.I.IsEmulator();
        End();
    }

    public override void End()
    {
        context.SetState(SocialViewContext.View_State.Touch);
    }
}
