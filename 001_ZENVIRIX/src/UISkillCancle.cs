/*
 * Shows the skill-cancel panel with a count label and a slider that drains over the skill's cast
 * time. On starts the countdown, and UpdateSkillCancleInfo refreshes the count and posts a
 * shield-break message.
 */
using UnityEngine;
using Hwal2;

public class UISkillCancle : MonoBehaviour {

    public Transform skillCancle;
    public UILabel skillCancelCountLabel;
    private readonly string strCancleCountSpriteName = "battle_font_skillcancel_number_";
    public UISlider skillCancleTimeSlider;

    private TweenScale skillCancleCountTweenScale;
    private float totalTime = 5;
    private float curTime = 0;

    public UIBattleMessageContainer messageContainer;

    void Awake()
    {
        skillCancleCountTweenScale = skillCancelCountLabel.transform.GetComponent<TweenScale>();
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, deltaTime is the fixed step. For example, with a cast time of 5,
        // after 2 seconds the slider reads 3 / 5 = 0.6.
        if (curTime > 0f)
        {
            curTime -= Time.deltaTime;
            curTime = Mathf.Max(0.0f, curTime);
            skillCancleTimeSlider.value = curTime > 0f ? curTime / totalTime : 0f;
        }
    }

    public void UpdateSkillCancleInfo(int cancleCount, string nickName)
    {
        skillCancelCountLabel.text = cancleCount.ToString();

        if (messageContainer != null)
        {
            string comment = LocalSwitch.GetLocalUIString(LOCAL_STR.BATTLE_SHIELD_BREAK);
            messageContainer.UpdateMessage(string.Format("{0} {1}", nickName, comment));
        }

        if (skillCancleCountTweenScale != null)
        {
            skillCancleCountTweenScale.ResetToBeginningPlay(true);
        }
    }

    public void SetActive(bool isActive)
    {
        skillCancle.gameObject.SetActive(isActive);
    }

    public void On(int cancleCount, float skillCastTime)
    {
        SetActive(true);

        skillCancleCountTweenScale.ResetToBeginningPlay(true);

        // A cast time of 0 leaves curTime at 0, so the countdown never runs and nothing is divided
        // by totalTime.
        totalTime = skillCastTime;
        curTime = totalTime;

        skillCancelCountLabel.text = cancleCount.ToString();
    }

    public void OFf()
    {
        SetActive(false);
    }
}
