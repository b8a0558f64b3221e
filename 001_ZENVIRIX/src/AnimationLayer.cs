/// <summary>
/// The layers of the character Animator, by index.
/// </summary>
public enum AnimationLayer
{
	Base = 0,
	Top = 1,
	Shoot = 2,
	Bottom = 3,
	Hit = 4,
	Hit_Bottom = 5
}
