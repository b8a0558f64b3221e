/*
 * Lets the player choose a skip count from 1 to 10 for a stage, showing the count and the negative
 * total of mystery crystals it costs. SetData fills in the stage name and hooks the cancel and OK
 * listeners. The arrow buttons cycle the count and copy it into the OK listener's parameter, where
 * the OK handler can read it.
 */
using System;

using UnityEngine;

public class PVESkipPopUp : BaseDialog
{
    public override EPopUpType Type
    {
        get { return EPopUpType.PVESkipPopUp; }
    }
    
    public UILabel  m_ModeName;    // 소탕할 모드의 이름 
    public UILabel  m_CountLabel;    // 소탕 횟수 
    public UILabel  m_SkipItemCount;   // 몇개를 사용했는가
    public UIButton m_CancelButton;
    public UIButton m_OKButton;
    
    int m_Count = 1;                  // 소탕 횟수  
    int m_NeedMysteryCrystal = 0;     // 1회 소탕을 진행하는데 필요한 신비의 결정 개수

    public override void Show()
    {
        base.Show();
    }

    void Start()
    {
        m_Count = 1;
        m_NeedMysteryCrystal = 0;
        UIEventListener.Get(m_OKButton.gameObject).parameter = m_Count;
        m_CountLabel.text = m_Count.ToString();
        // The cost is shown as a negative number: 5 crystals per run with a count of 3 gives
        // "-15".
        m_SkipItemCount.text = (-1 * m_NeedMysteryCrystal * m_Count).ToString();
    }

    public void SetData(l_Stage stageData, UIEventListener.VoidDelegate cancelbutton, UIEventListener.VoidDelegate okbutton)
    {
        // With no stage, nothing is set and the listeners keep their previous handlers.
        if ( stageData == null )
            return ;
        
        m_Count = 1;
        m_NeedMysteryCrystal = stageData.NeedMysteryCrystal;
        m_ModeName.text = stageData.Name;
        UIEventListener.Get(m_CancelButton.gameObject).onClick = cancelbutton;
        UIEventListener.Get(m_CancelButton.gameObject).parameter = m_Count;
        UIEventListener.Get(m_OKButton.gameObject).onClick = okbutton;
        UIEventListener.Get(m_OKButton.gameObject).parameter = m_Count;
        m_CountLabel.text = m_Count.ToString();
        m_SkipItemCount.text = (-1 * m_NeedMysteryCrystal * m_Count).ToString();
    }

    public void OnLeft()
    {
        // Wraps from 1 around to 10; OnRight wraps from 10 back to 1.
        m_Count -= 1;
        if(m_Count < 1)
        {
            m_Count = 10;
        }
        // Keeps the OK listener's parameter equal to the displayed count.
        UIEventListener.Get(m_OKButton.gameObject).parameter = m_Count;
        m_CountLabel.text = m_Count.ToString();
        m_SkipItemCount.text = (-1 * m_NeedMysteryCrystal * m_Count).ToString();
    }

    public void OnRight()
    {
        m_Count += 1;
        if(m_Count > 10)
        {
            m_Count = 1;
        }
        UIEventListener.Get(m_OKButton.gameObject).parameter = m_Count;
        m_CountLabel.text = m_Count.ToString();
        m_SkipItemCount.text = (-1 * m_NeedMysteryCrystal * m_Count).ToString();
    }

    public void SkipCancel()
    {
        OnClose();
    }
}
