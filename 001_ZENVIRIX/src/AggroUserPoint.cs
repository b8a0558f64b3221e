/*
 * Holds one user's aggro score and whether they can be targeted; accumulated damage fields are
 * excluded from serialization.
 */
using System;

public class AggroUserPoint
{
	public long UserId;
	public float Point;
	public bool Applicable;
	[NonSerialized] public int accumHDam;
	[NonSerialized] public int accumSDam;
	public AggroUserPoint(long uid, int point)
	{
		UserId = uid;
		Point = point;
		Applicable = true; //어그로 대상자인지 여부 
	}
}
