using System;

/// <summary>
/// A player's special-option row, a sibling of vt_PlayerItem and vt_PlayerCostume. The client
/// only keeps the list in UserCache.ListPlayerSpecialOption and reads none of its columns.
/// </summary>
[Serializable]
[Table("vt_PlayerSpecialOption")]
public class vt_PlayerSpecialOption
{
}
