/// <summary>
/// A node found by TreeGroup.FindBonesByImpact: the bone and its distance (in tree edges) from the
/// hit bone.
/// </summary>
public class WeightNodeInfo<T>
{
	public T Value;
	public int Dist;

	public WeightNodeInfo(T value, int dist)
	{
		Value = value;
		Dist = dist;
	}
}
