// Stand-in for the NGUI toolkit: UIInput (a text field shown through its label), UIPopupList and UITextList.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onSubmit or onChange list is running.</summary>
    public static UIInput current;

    /// <summary>Shows the value, or the default text while the value is empty.</summary>
    public UILabel label;
    /// <summary>0: no limit.</summary>
    public int characterLimit = 0;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized] string mValue = "";
    [System.NonSerialized] string mDefaultText = "";
    [System.NonSerialized] bool mDoInit = true;

    void Init()
    {
        if (!mDoInit) return;
        mDoInit = false;
        // The label's text as built is the hint shown while the field is empty.
        if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
    }

    public string defaultText
    {
        get { Init(); return mDefaultText; }
        set
        {
            Init();
            mDefaultText = value;
            UpdateLabel();
        }
    }

    /// <summary>The typed text; setting it updates the label and runs onChange when it changed.</summary>
    public string value
    {
        get { Init(); return mValue; }
        set
        {
            Init();
            if (value == null) value = "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    /// <summary>Confirms the text (the Enter key): onSubmit runs.</summary>
    public void Submit()
    {
        if (!gameObject.activeInHierarchy || current != null) return;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = null; }
    }

    void UpdateLabel()
    {
        if (label == null) return;
        label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }

    void Start() { Init(); UpdateLabel(); }
}

public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public Font trueTypeFont;

    [SerializeField] string mSelectedItem;

    /// <summary>The chosen item; choosing another runs onChange.</summary>
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }
}

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int paragraphHistory = 100;

    readonly List<string> mParagraphs = new List<string>();

    /// <summary>Appends a paragraph (dropping the oldest past paragraphHistory) and shows them all.</summary>
    public void Add(string text)
    {
        mParagraphs.Add(text);
        while (mParagraphs.Count > paragraphHistory && mParagraphs.Count > 0) mParagraphs.RemoveAt(0);
        if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs.ToArray());
    }

    public void Clear()
    {
        mParagraphs.Clear();
        if (textLabel != null) textLabel.text = "";
    }
}
