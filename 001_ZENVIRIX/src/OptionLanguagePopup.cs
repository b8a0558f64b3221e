/*
 * Lets the player pick the UI language from fixed buttons, each with on and off visuals. Show
 * builds a map from LocalLanguage names to buttons and highlights the current language. Each
 * button handler passes a language code string. If that code differs from the current language,
 * the popup shows a loading view, records the new language, deletes and re-downloads the locale
 * assets, and after the download resets the text tables, closes itself and returns to the lobby.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class OptionLanguagePopup : BaseDialog
{
    [SerializeField] private LanguageButton KorButton;
    [SerializeField] private LanguageButton EngButton;
    [SerializeField] private LanguageButton JapButton;
    [SerializeField] private LanguageButton ThiButton;
    [SerializeField] private LanguageButton Zh_CnButton;
    [SerializeField] private LanguageButton Zh_TwButton;
    [SerializeField] private LanguageButton ViButton;
    [SerializeField] private LanguageButton UGButton;

    /// <summary>콜백</summary>
    [NonSerialized][HideInInspector]
    public Action Callback = null;

    /// <summary>
    /// Keyed by LocalLanguage member names, which are the same strings the button handlers pass,
    /// e.g. "ZH_CN".
    /// </summary>
    private Dictionary<string, LanguageButton> buttonMap = null;

    public override EPopUpType Type
    {
        get { return EPopUpType.OptionLanguagePopup; }
    }

    public override void Show()
    {
        base.Show();
        Initialize();
    }

    private void Initialize()
    {
        // The map is created once and refilled on each Show. The indexer assignment overwrites
        // existing keys rather than throwing on duplicates.
        if (buttonMap == null)
            buttonMap = new Dictionary<string, LanguageButton>();

        foreach (LocalLanguage value in Enum.GetValues(typeof(LocalLanguage)))
        {
            // _basic_max is skipped. Any other member without a case below gets no entry, so it
            // has no button to highlight.
            if (value == LocalLanguage._basic_max)
                continue;

            LanguageButton langButton = null;

            switch (value)
            {
                case LocalLanguage.EN: langButton = EngButton; break;
                case LocalLanguage.KO: langButton = KorButton; break;
                case LocalLanguage.JA: langButton = JapButton; break;
                case LocalLanguage.TH: langButton = ThiButton; break;
                case LocalLanguage.ZH_CN: langButton = Zh_CnButton; break;
                case LocalLanguage.ZH_TW: langButton = Zh_TwButton; break;
                case LocalLanguage.VI: langButton = ViButton; break;
                case LocalLanguage.UG: langButton = UGButton; break;
            }

            if (langButton != null)
                buttonMap[value.ToString()] = langButton;
        }

        ButtonSetting(LocalSwitch.CurLocal);
    }

    private void ChangeLocalLanguage(string a_lang)
    {
        // Choosing the current language does nothing, so no download starts.
        if (LocalSwitch.IsLocal(a_lang))
            return;

        UIManager.I.ShowLoadingView(false);
        LocalSwitch.SetLocalLanguageState(a_lang);
        PatchManager.Instance.RemoveLocaleAssetFile();
        // ResetUI runs as the completion callback of the download coroutine, which starts after
        // the old locale files are removed.
        StartCoroutine(PatchManager.Instance.DownLocaleAssetFile(ResetUI));
    }

    private void ButtonSetting(LocalLanguage lc)
    {
        string value = lc.ToString();
        foreach (KeyValuePair<string, LanguageButton> v in buttonMap)
        {
            if (v.Key.Equals(value))
            {
                v.Value.SetButton(true);
            }
            else
            {
                v.Value.SetButton(false);
            }
        }
    }

    private void ResetUI()
    {
        // Both text tables are reset before the language-change restart and the lobby navigation.
        TextTableSystem.Instance.uiTextMessageTable.Reset();
        TextTableSystem.Instance.introCaptionTable.Reset();

        UIManager.I.HideLoadingView();
        UIManager.I.LanguageChangeStart();
        OnClose();
        UIManager.BaseScene.GotoLobbyMainForm(null);
    }

    public void OnKorButton()
    {
        ChangeLocalLanguage("KO");
    }

    public void OnEngButton()
    {
        ChangeLocalLanguage("EN");
    }

    public void OnJapButton()
    {
        ChangeLocalLanguage("JA");
    }

    public void OnThiButton()
    {
        ChangeLocalLanguage("TH");
    }

    public void OnZh_CnButton()
    {
        ChangeLocalLanguage("ZH_CN");
    }

    public void OnZh_TwButton()
    {
        ChangeLocalLanguage("ZH_TW");
    }

    public void OnVIButton()
    {
        ChangeLocalLanguage("VI");
    }

    public void OnUGButton()
    {
        ChangeLocalLanguage("UG");
    }

    [Serializable]
    public class LanguageButton
    {
        public GameObject OnButton;
        public GameObject OffButton;

        public LanguageButton()
        {
        }

        /// <summary>
        /// Shows exactly one of the two objects.
        /// </summary>
        public void SetButton(bool isOn)
        {
            OnButton.SetActive(isOn);
            OffButton.SetActive(!isOn);
        }
    }
}
