/*
 * Fades one message label from its starting alpha to zero over a countdown, restarted by
 * UpdateData or ResetPlay.
 */
using UnityEngine;

public class UIBattleMessageControler : MonoBehaviour
{
    public UILabel messageLabel;
    private float curTime = 0f;

    public float CurTime { get { return curTime; } }
    public string CurMessage { get { return messageLabel.text; } }

    public float alpha = 1f;
    public float time = 5f;

    void Start()
    {
        if (messageLabel == null)
            messageLabel = NGUITools.AddMissingComponent<UILabel>(this.gameObject);
        // The label's alpha in the editor becomes the peak, and the label starts hidden.
        alpha = messageLabel.alpha;
        messageLabel.alpha = 0f;

    }

    void Update()
    {
        if (curTime > 0)
        {
            curTime -= Time.deltaTime;
            curTime = Mathf.Max(0f, curTime);
            // Alpha scales with time left; with time 5, peak 1 and 2.5 seconds left it is 0.5. A
            // time of zero or less gives 0.
            float t = Mathf.Lerp(0, alpha, time > 0 ? curTime / time : 0f);
            messageLabel.alpha = t;
        }
    }

    public void ResetPlay()
    {
        curTime = time;
    }

    public void UpdateData(string message)
    {
        UpdateData(message, time);
    }

    public void UpdateData(string message, float remainTime)
    {
        curTime = remainTime;

        messageLabel.text = string.Format("{0}", message);
        
    }
}
