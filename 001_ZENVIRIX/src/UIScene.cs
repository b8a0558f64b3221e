/// <summary>Indexes of the form scenes in UIManager's list, for UIManager.GetScene.</summary>
public static class UIScene
{
	public const int Battle = UIManager.Scene.Battle;
}

/// <summary>Depth slots of the form scenes in UIManager's list, for UIManager.GetScene: the bottom one is the first.</summary>
public static class GUIDepth
{
	public const int Bottom = 0;
}
