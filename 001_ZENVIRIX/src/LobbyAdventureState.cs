/*
 * Every two seconds, compares server time with the survival and raid schedules and activates one
 * of three lobby objects while deactivating the others. Survival takes priority over raid, and the
 * default object is shown otherwise.
 */
using System;
using System.Collections;
using UIHelp;
using UnityEngine;

public class LobbyAdventureState : MonoBehaviour
{
    public enum eAdventureState
    {
        Default = 0,
        Raid = 1,
        Survival = 2,
    }

    [SerializeField]
    GameObject obj_Default;
    [SerializeField]
    GameObject obj_Raid;
    [SerializeField]
    GameObject obj_Survival;
    eAdventureState curState;

    void Start()
    {
        StartCoroutine(startAdventureState());
    }

    IEnumerator startAdventureState()
    {
        WaitForSeconds wait = new WaitForSeconds(2);
        DateTime now = UIHelper.GetNowServerTime();
        while (true)
        {
            now = UIHelper.GetNowServerTime();
            if (isSurvivalOn(now))
            {
                curState = eAdventureState.Survival;
            }
            else if (isRaidOn(now))
            {
                curState = eAdventureState.Raid;
            }
            else
            {
                curState = eAdventureState.Default;
            }

            setActive(obj_Default, curState == eAdventureState.Default);
            setActive(obj_Raid, curState == eAdventureState.Raid);
            setActive(obj_Survival, curState == eAdventureState.Survival);

            yield return wait;
        }
    }

    /// <summary>
    /// Null objects are ignored, and SetActive is called only when the state actually changes.
    /// </summary>
    void setActive(GameObject obj, bool active)
    {
        if (obj != null && obj.activeSelf != active)
        {
            obj.SetActive(active);
        }
    }

    bool isRaidOn(DateTime now)
    {
        // ElapsedTime / 60 is integer division; with ElapsedTime 1800 the raid counts as on for
        // minutes 0 to 29 of the OpenTime hour.
        var raidInfo = l_RaidSchedule.List.Find(x => x.OpenTime == now.Hour && x.ElapsedTime / 60 > now.Minute);
        return (raidInfo != null);
    }

    bool isSurvivalOn(DateTime now)
    {
        if (SurvivalUtil.SurvivalOpen())
        {
            int openTime = l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpenTimeH);
            // An open hour of 0 lets the minute window apply in every hour; otherwise only that
            // hour qualifies.
            if (openTime != 0)
            {
                if (openTime != now.Hour)
                {
                    return false;
                }
            }

            int startMinuets = l_SystemVariable.GetData<int>(SystemVariable.SurvivalOpenTimeM);
            int endMinuets = l_SystemVariable.GetData<int>(SystemVariable.SurvivalCloseTimeM);

            // The start minute is inclusive and the end minute exclusive: start 10 and end 40
            // cover minutes 10 to 39.
            if (startMinuets <= now.Minute && endMinuets > now.Minute)
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }
}
