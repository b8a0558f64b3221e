/*
 * Shows one battle chat entry, either an emoticon sprite or a localized text message, chosen by
 * the emoticon record's type. It plays the record's sound and hides both objects two seconds
 * later. The hide timer is a coroutine run on the current battle chat object, because this plain
 * serializable class cannot start coroutines itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EmoticonChat
{
    public GameObject Emoticon;
    public UISprite EmoticonSprite;

    public GameObject Message;
    public UILabel MessageLabel;

    Coroutine disableCo;

    public void Init()
    {
        if (Emoticon == null || Message == null)
            return;

        OffAll();
    }

    public void SetEmoticon(int _num)
    {
        l_BattleEmoticon instEmoticon = l_BattleEmoticon.List.Find(r => r.Id == _num);
        FmodBattleUISoundPlayer.PlayEmoticoniInfoSound(instEmoticon.SoundName);

        // A new emoticon cancels the pending hide, so the two-second timer restarts from this
        // call.
        if(disableCo != null)
             UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.StopCoroutine(disableCo);


        // Types other than 0 and 1 change no visibility, but they still play the sound and start
        // the hide timer.
        switch (instEmoticon.EmoticonType)
        {
            case 0:
                Message.SetActive(false);
                Emoticon.SetActive(true);
                EmoticonSprite.spriteName = instEmoticon.AssetName;
                break;
            case 1:
                Message.SetActive(true);
                Emoticon.SetActive(false);
                MessageLabel.text = LocalSwitch.GetLocalUIString(instEmoticon.Text);
                break;
        }

		disableCo = UnitySingleton<BattleChatSingleton>.Instance.NowBattleChat.StartCoroutine(SetOff());
	}

    public void OffAll()
    {
        if(Emoticon != null)
            Emoticon.SetActive(false);
        if (Message != null)
            Message.SetActive(false);
    }

    IEnumerator SetOff()
    {
        yield return new WaitForSeconds(2f);
        OffAll();

        // Clearing the handle lets the next call skip stopping a coroutine that has already ended.
        disableCo = null;
    }
}
