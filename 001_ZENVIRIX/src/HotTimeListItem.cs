/*
 * Shows one active boost with an icon, title, description and countdown, taken from either a Buff
 * (with details looked up in l_Buff) or an event element. Each SetData clears the other source and
 * reruns the texture and label setup. The label step restarts a coroutine that updates the
 * remaining time once a second until the end time passes.
 */
using UnityEngine;
using System.Collections;
using System;

public class HotTimeListItem : UIScrollListBase 
{
    [SerializeField]
    private UITexture tex_Icon;
    [SerializeField]
    private UILabel label_Title;
    [SerializeField]
    private UILabel label_Info;
    [SerializeField]
    private UILabel label_Time;

    private Buff _data;
    private vv_EventElement _eventData;
    private l_Buff _dataInfo;

    private Texture2D mainTex;

    private Coroutine timerRoutine;

    public void SetData(Buff buff)
    {
        _data = buff;
        // _eventData is cleared so that every later branch treats this row as a buff.
        _eventData = null;
        // The buff id must exist in l_Buff.List, because the icon and both message ids are read
        // from this row.
        _dataInfo = l_Buff.List.Find(x => x.Id == _data.BuffId);

        initialize();
    }

    public void SetData(vv_EventElement buff)
    {
        _data = null;
        _eventData = buff;

        initialize();
    }

    private void initialize()
    {
        setting_Texture();
        setting_Label();
    }

    private void setting_Texture()
    {
        // A null _eventData means the row shows a buff; otherwise it shows an event element.
        if(_eventData == null)
        {
            mainTex = ResourceLoader.LoadType<Texture2D>(_dataInfo.Icon, "image.assetbundle");
        }
        else
        {
            mainTex = ResourceLoader.LoadType<Texture2D>(_eventData.PrefabName, "image.assetbundle");
        }
        
        tex_Icon.mainTexture = mainTex;
    }

    private void setting_Label()
    {
        if(_eventData == null)
        {
            label_Title.text = LocalSwitch.GetLocalEtcMessage(_dataInfo.NameMsgId).ETC_MSG;
            label_Info.text = LocalSwitch.GetLocalEtcMessage(_dataInfo.DecsMsgId).ETC_MSG;
        }
        else
        {
            label_Title.text = LocalSwitch.GetLocalEventUIString(_eventData.TitleId);
            label_Info.text = LocalSwitch.GetLocalEventUIString(_eventData.TitleInfoId);
        }        

        // A new timer coroutine starts on every SetData; the earlier one is stopped first.
        if (timerRoutine != null)
        {
            StopCoroutine(timerRoutine);
        }
        timerRoutine = StartCoroutine(StartTimer());
    }
	
    private IEnumerator StartTimer()
    {
        // A single WaitForSeconds instance is reused for every tick.
        WaitForSeconds loopCoolTime = new WaitForSeconds(1);
        string dtMessage = LocalSwitch.GetLocalEventUIString(63);
        DateTime remainTime;

        if(_eventData == null)
        {
            remainTime = _data.BuffUntil;
        }
        else
        {
            remainTime = _eventData.EndTime;
        }
		
        while (true)
        {
			DateTime nowTime = UIHelp.UIHelper.GetNowServerTime();
            // Once the end time has passed, the label shows 0 and the coroutine ends.
            if (remainTime < nowTime)
            {
                label_Time.text = "0";
                yield break;
            }
            TimeSpan tempSpan = remainTime - nowTime;
            // The template receives whole hours and the leftover minutes. With 1 day, 2 hours and
            // 5 minutes left it gets 26 and 5, because TotalHours counts the days as hours.
            label_Time.text = string.Format(dtMessage, (int)tempSpan.TotalHours, tempSpan.Minutes);
           
            yield return loopCoolTime;
        }
    }
}
