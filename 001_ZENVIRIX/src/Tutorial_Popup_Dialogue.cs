/*
 * Plays a list of tutorial dialogue lines with typewriter text, advancing on touches, then closes
 * and runs an end callback. CreateTutorialPopupDialogue shows the popup through UIManager and
 * calls Initialize, which stores the list and callback and starts PlaySpeaking. The isNext flag is
 * shared: OnTouch sets it, PlaySpeaking waits for it before each line, and PlayTiping checks it
 * after each character to skip to the full line. Lines with the same TextBoxId append to one box.
 * A new id clears the box and updates the speaker name and, when the speaker changes, the
 * portrait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Tutorial_Popup_Dialogue : BaseDialog
{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel subNameLabel;
    [SerializeField]
    private UILabel speakLabel;

    [SerializeField] private GameObject Cursor;
    [SerializeField] private GameUITexture NpcTexture;
    [SerializeField] private Animation NpcAnimation;

    private Texture2D Npc1Texture;
    private Texture2D Npc1Texture_a;
    private Texture2D Npc2Texture;
    private Texture2D Npc2Texture_a;

    private const string Npc1TextureName = "Face_NPC01";
    private const string Npc2TextureName = "Face_NPC03";

    /// <summary>
    /// Starts true so the first line begins without a touch.
    /// </summary>
    private bool isNext = true;
    private bool isTiping;
    /// <summary>
    /// Delay in seconds between characters; 0.05 gives about 20 characters per second.
    /// </summary>
    private const float tipingSpeed = 0.05f;

    private Action endCallback;
    private List<l_QuestDialog> dialogList;

    public override EPopUpType Type
    {
        get { return EPopUpType.Tutorial_Popup_Dialogue; }
    }

    public static Tutorial_Popup_Dialogue CreateTutorialPopupDialogue(List<l_QuestDialog> _dialogGroupList, Action callback)
    {
        Tutorial_Popup_Dialogue popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.Tutorial_Popup_Dialogue, null) as Tutorial_Popup_Dialogue;
        popup.Initialize(_dialogGroupList, callback);

        return popup;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void OnClose()
    {
        // Clears QuestHelper.SpeakDialogue before closing, and endCallback runs only after
        // base.OnClose.
        QuestHelper.SpeakDialogue = null;
        
        base.OnClose();

        if (endCallback != null)
            endCallback();
    }

    public void Initialize(List<l_QuestDialog> _dialogList, Action callback)
    {
        dialogList = _dialogList;
        endCallback = callback;

        StartCoroutine(PlaySpeaking());
    }

    public IEnumerator PlaySpeaking()
    {
        // textBoxIndex starts at 0. If the first line has TextBoxId 0, it takes the else branch,
        // so the box only gains a leading newline and the name is not set. dialogSpeaker starts at
        // -1, so the first new box always loads a portrait.
        int textBoxIndex = 0;
        int dialogSpeaker = -1;
        speakLabel.text = string.Empty;
        nameLabel.text = string.Empty;
        subNameLabel.gameObject.SetActive(false);
        Cursor.SetActive(false);

        for (int i = 0; i < dialogList.Count; i++)
        {
            l_QuestDialog dialog = dialogList[i];
            // Waits for a touch before each line. The first pass goes straight through because
            // isNext starts true.
            while (!isNext)
            {
                yield return null;
            }

            Cursor.SetActive(false);

            if (textBoxIndex != dialog.TextBoxId)
            {
                textBoxIndex = dialog.TextBoxId;
                speakLabel.text = string.Empty;
                nameLabel.text = LocalSwitch.GetLocalTutorialMessage(dialog.Speaker).Text;

                if (dialogSpeaker != dialog.Speaker)
                {
                    dialogSpeaker = dialog.Speaker;

                    // Speaker 1 gets the first NPC face and the sub-name label. Every other
                    // speaker gets the second face with the sub-name hidden.
                    if (dialog.Speaker == 1)
                    {
                        setNpc1Texture();
                        NpcAnimation.Play();
                        subNameLabel.gameObject.SetActive(true);
                    }
                    else
                    {
                        setNpc2Texture();
                        NpcAnimation.Play();
                        subNameLabel.gameObject.SetActive(false);
                    }
                }
            }
            else
                speakLabel.text += "\n";

            // isNext is cleared before typing, so a touch during typing only completes the line.
            // PlayTiping clears the flag again, so another touch is needed to advance.
            isNext = false;
            yield return StartCoroutine(PlayTiping(speakLabel, LocalSwitch.GetQuestDialog(dialog.Text), null));
            Cursor.SetActive(true);
        }

        // After the last line it waits for one more touch, then half a second, then closes.
        while (!isNext)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);
        this.OnClose();
    }


    /// <summary>
    /// Loads each face and its "_a" alpha texture once and caches them for later speaker switches.
    /// </summary>
    private void setNpc1Texture()
    {
        if (Npc1Texture == null)
            Npc1Texture = ResourceLoader.LoadType<Texture2D>(Npc1TextureName, "image.assetbundle");
        if (Npc1Texture_a == null)
            Npc1Texture_a = ResourceLoader.LoadType<Texture2D>(Npc1TextureName + "_a", "image.assetbundle");

        NpcTexture.mainTexture = Npc1Texture;
        NpcTexture.alphaTexture = Npc1Texture_a;
    }

    private void setNpc2Texture()
    {
        if (Npc2Texture == null)
            Npc2Texture = ResourceLoader.LoadType<Texture2D>(Npc2TextureName, "image.assetbundle");
        if (Npc2Texture_a == null)
            Npc2Texture_a = ResourceLoader.LoadType<Texture2D>(Npc2TextureName + "_a", "image.assetbundle");

        NpcTexture.mainTexture = Npc2Texture;
        NpcTexture.alphaTexture = Npc2Texture_a;
    }

    public IEnumerator PlayTiping(UILabel label, string oriString, System.Action callback)
    {
        int curIndex = 0;
        int strLength = oriString.Length;
        char[] strArray = oriString.ToCharArray();
        // Captured so that a skip can rebuild the label as the earlier text plus the whole new
        // line.
        string oriLabelText = label.text;

        WaitForSeconds tipingWaiting = new WaitForSeconds(tipingSpeed);

        isTiping = true;

        while (curIndex < strLength)
        {
            char curChar = strArray[curIndex++];
            label.text += curChar;

            // A backslash also appends the next character in the same step, so the pair appears
            // together and is not split by a delay.
            if (curChar.Equals('\\'))
                label.text += strArray[curIndex++];

            // A touch during typing shows the full line, consumes the touch and stops typing.
            if (isNext)
            {
                label.text = oriLabelText + oriString;
                isNext = false;
                break;
            }

            yield return tipingWaiting;
        }

        isTiping = false;

        if (callback != null)
            callback();
    }

    /// <summary>
    /// During typing this skips to the full line; between lines it advances to the next one.
    /// </summary>
    public void OnTouch()
    {
        isNext = true;
    }
}
