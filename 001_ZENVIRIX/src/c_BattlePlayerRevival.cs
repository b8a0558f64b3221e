/*
 * Counts a player's gold and gold bar revives against a cap that is not serialized.
 */
#region

using System;

#endregion
[Serializable]
public class c_BattlePlayerRevival
{
    #region Public variables

    public long playerId;
    public int goldReviveCount;
    public int goldBarReviveCount;
    /// <summary>
    /// Serialization skips this field, so a deserialized copy holds 0 here until it is set again.
    /// </summary>
    [NonSerialized]
    public int maxReviveCount;

    #endregion

    #region Properties

    /// <summary>
    /// Returns false only when the two revive counts add up exactly to maxReviveCount; for example,
    /// 1 + 1 with a cap of 2 gives false.
    /// </summary>
    public bool IsRevivable
    {
        get
        {
            if (goldReviveCount + goldBarReviveCount == maxReviveCount)
                return false;
            return true;
        }
    }

    public int ReviveCount
    {
        get
        {
            return goldReviveCount + goldBarReviveCount;
        }
    }

    #endregion
}
