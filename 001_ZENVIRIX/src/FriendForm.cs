using UnityEngine;

/// <summary>
/// Friends screen: a popup tab form whose tabs (TabPrefabs) are the friend list and the friend
/// requests received.
/// </summary>
public class FriendForm : BaseTabForm
{
	public override EFormType Type { get { return EFormType.FriendForm; } }

	public override E_STYLE Style { get { return E_STYLE.POPUP; } }
}
