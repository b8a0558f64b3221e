/*
 * Counts a user's consecutive weak point hits.
 */
#region


#endregion
[System.Serializable]
public class c_BattleWeakCombo
{
    #region Public variables

    public long userId;
    public int ComboCount;

    #endregion

    #region Constructors

    public c_BattleWeakCombo()
    {
    }

    public c_BattleWeakCombo(long userid)
    {
        userId = userid;
        ComboCount = 0;
    }

    /// <summary>
    /// A weak point or PvP weak hit adds one, a HitItem hit leaves the combo unchanged, and any
    /// other hit point resets it to 0.
    /// </summary>
    public void SetData(HitPoint hitpoint)
    {
        if (hitpoint == HitPoint.WeakPoint || hitpoint == HitPoint.PvpWeak)
        {
            ComboCount++;
        }
        else if (hitpoint == HitPoint.HitItem)
        {
            return;
        }
        else
        {
            ComboCount = 0;
        }
    }
    #endregion
}
