/*
 * Shows a single error tab out of several, selected by the index that matches an ErrorType value.
 */
using System;

using UnityEngine;

public class PVESkipErrorPopUp : BaseDialog
{
    public enum ErrorType
    {
        CLEAR_RANK = 0,
        MYSTERY_CRYSTAL,
        HONOR,
        MAX,
        NONE = -1,
    }
    public GameObject[] tabControl;

    private ErrorType m_Type = ErrorType.NONE;
    
    public override EPopUpType Type
    {
        get { return EPopUpType.PVESkipErrorPopUp; }
    }
    
    public void SetType(ErrorType _type)
    {
        m_Type = _type;
        // Loops over the three types below MAX. NONE (-1) matches no index and hides every tab,
        // and tabControl needs at least three entries.
        for (var _temp = 0; _temp < (int)ErrorType.MAX; ++_temp)
        {
            bool bActive = (_temp == (int)m_Type) ? true : false;
            NGUITools.SetActive(tabControl[_temp], bActive);
        }
    }
    
    public void OnShop()
    {
    }
}
