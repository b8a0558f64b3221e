/*
 * Holds one item a player brings into battle, copied from a vt_PlayerItem, and looks up its l_Item
 * table row on demand.
 */
#region

using System.Linq;

#endregion
[System.Serializable]
public class c_BattlePlayerItem
{
    #region Public variables

    public long playerId;
    public int slotId;
    public long itemUiid;
    public int itemId;
    public int count;
    public int skillId;

    #endregion

    #region Constructors

    public c_BattlePlayerItem()
    {
    }

    public c_BattlePlayerItem(int playerNo, vt_PlayerItem item)
    {
        itemId = item.ItemId;
        count = item.Count;
        itemUiid = item.ItemUiid;
        playerId = playerNo;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Scans l_Item.List on each read and returns null when no row has this itemId.
    /// </summary>
    public l_Item Item
    {
        get { return l_Item.List.Where(x => x.Id == itemId).FirstOrDefault(); }
    }

    #endregion
}
