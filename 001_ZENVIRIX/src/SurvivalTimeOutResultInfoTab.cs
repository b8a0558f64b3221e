/*
 * Runs the base setup, then has the parent form show its timeout marker.
 */
using UnityEngine;

public class SurvivalTimeOutResultInfoTab : SurvivalResultUserInfoTab
{
    public override void InitSurvivalInfo(SurvivalResultForm parent, BattleSurvivalResult result)
    {
        base.InitSurvivalInfo(parent, result);
        parentForm.ShowTimeOutObject();
    }
}
