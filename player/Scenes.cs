// The scenes of the game as the engine would load them: each scene name and the root objects it holds.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        // Prefabs whose script is a class under another name: the one whose Type names the prefab.
        static readonly (string prefab, Type script)[] prefabs =
        {
            ("LobbyMainForm2", typeof(LobbyMainForm)), ("WorldRaidReadyForm2", typeof(WorldRaidReadyForm)),
            ("ShopForm", typeof(ShopForm2)), ("PVPBattleReadyForm3", typeof(PVPBattleReadyForm)),
            ("SurvivalAdventureForm", typeof(AdventureForm)), ("SurvivalInventoryForm", typeof(InventoryForm)),
            ("SurvivalSkillForm", typeof(SkillStatForm)), ("SurvivalRankingForm", typeof(RankingForm)),
            ("CharDetailSKillInfo", typeof(CharDetailSkillInfo)), ("PostSendBox", typeof(PostSendPopUp)),
            ("PostReceiveBox", typeof(PostReceivePopUp)), ("EventModulepopup", typeof(EventModulePopup)),
            ("HotTimepopup", typeof(HotTimePopup)), ("BattleGiveUpPopup", typeof(BattleGiveUpPopUp)),
            ("BattleRevivalPopup", typeof(BattleRevivalPopUp)), ("ArenaChestOpenPopupAds", typeof(ArenaChestOpenPopup)),
            ("LoadingUI", typeof(LoadingViewer)), ("SurvivalLoadingUI", typeof(LoadingViewer)),
            ("loadingPatch", typeof(PatchLoadingView)), ("loading2D", typeof(UITexture)), ("loading3D", typeof(ArenaLoading)),
            ("ReconnectPopup", typeof(Popup_ReconnectPopup)), ("SellPopup", typeof(ItemSellPopup)), ("Tutorial_Popup_Notice", typeof(TutorialUICommon)),
        };

        public static void Register()
        {
            foreach (var p in prefabs) EngineLoop.RegisterPrefab(p.prefab, p.script);
            // The sound list prefab holds the master banks (listed in Resources/FMOD_bank_list too).
            EngineLoop.RegisterPrefab(typeof(FmodSoundList), c =>
            {
                foreach (string bank in new[] { "Master_bank", "Master_bank.strings" })
                {
                    ((FmodSoundList)c).BankList.Add(bank);
                    ((FmodSoundList)c).SoundAssetList.Add(new FmodAssetList { bankname = bank });
                }
            });
            // The patch loading slide: a background texture and the two textures it fades between.
            EngineLoop.RegisterPrefab(typeof(PatchLoadingView), c =>
            {
                c.gameObject.AddComponent<UITexture>();
                ((PatchLoadingView)c).uiTexture = new[] { Child<UITexture>(c, "Slide1"), Child<UITexture>(c, "Slide2") };
            });
            // The sign-in view: the sign-in buttons sit on the connect panel, the account links on the touch screen.
            EngineLoop.RegisterPrefab(typeof(SocialConnectView), c =>
            {
                foreach (string button in new[] { "GuestBtn", "KakaoBtn", "WechatBtn", "QQBtn", "GameCenterBtn", "FacebookBtn" })
                    c.transform.Find(button).SetParent(c.transform.Find("ConnectButton"), false);
                foreach (string button in new[] { "OTPBtn", "FacebookLinkBtn" })
                    c.transform.Find(button).SetParent(c.transform.Find("TouchScreen"), false);
                c.transform.Find("FacebookLabel").SetParent(c.transform.Find("TouchScreen/FacebookLinkBtn"), false);
            });
            // The buttons of the prefabs and the handlers they call.
            Buttons(typeof(Popup_LabelOnlyPopup), "OkButton", "Click_ButtonOK", "CloseButton", "Click_CloseButton");
            Buttons(typeof(LoginAgreement), "Button", "AgreementButton");
            Buttons(typeof(SocialConnectView), "ConnectButton/GuestBtn", "OnGuestConnectBtn", "ConnectButton/KakaoBtn", "OnKakaoConnectBtn",
                "ConnectButton/GameCenterBtn", "OnGameCenterConnectBtn", "ConnectButton/FacebookBtn", "OnFacebookConnectBtn",
                "TouchScreen", "OnTouchButton", "TouchScreen/OTPBtn", "OnOTPLinkedBtn", "TouchScreen/FacebookLinkBtn", "OnFacebookLinkedBtn");
            // Scene Main: the game manager, set for guest sign-in only.
            EngineLoop.RegisterScene("Main", () =>
            {
                GameObject main = EngineLoop.Placeholder("GameManager", typeof(GameManager));
                typeof(GameManager).GetField("onlyGuest", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main.GetComponent<GameManager>(), true);
                Root(main, "GameManager");
            });
            // Scene CI: the splash panels wait hidden for their turn; the Kakao logo's fade ends the Kakao splash.
            EngineLoop.RegisterScene("CI", () =>
            {
                GameObject ci = EngineLoop.Placeholder("SceneManager", typeof(CISceneManager));
                Transform splash = ci.transform.Find("SplashCtl");
                foreach (string hidden in new[] { "m_IntroVideoPanel", "m_KakaoSplash", "m_ChinaNotice", "m_KakaoSplash/KakaoLogo" })
                    splash.Find(hidden).gameObject.SetActive(false);
                EventDelegate.Add(splash.Find("m_KakaoSplash/KakaoLogo").GetComponent<TweenAlpha>().onFinished,
                    new EventDelegate(splash.Find("m_KakaoSplash").GetComponent<KakaoSplash>(), "EndSplash"));
                Root(ci, "SceneManager");
                UiRoot("RootUI", typeof(LobbySceneUI));
            });
            EngineLoop.RegisterScene("LoginNetTest", () => { Root("SceneManager", typeof(NetConnectSceneManager)); UiRoot("RootUI", typeof(LobbySceneUI)); });
            EngineLoop.RegisterScene("LobbyNew", () => { Root("SceneManager", typeof(MainSceneManager)); UiRoot("RootUI", typeof(LobbySceneUI)); });
            EngineLoop.RegisterScene("Pvp", () => { Root("SceneManager", typeof(PvpSceneManager)); UiRoot("BattleRootUI", typeof(BattleSceneUI)); });
            EngineLoop.RegisterScene("Pve", () => { Root("SceneManager", typeof(PveSceneManager)); UiRoot("BattleRootUI", typeof(BattleSceneUI)); });
            EngineLoop.RegisterScene("Survival", () => { Root("SceneManager", typeof(SurvivalSceneManager)); UiRoot("SurvivalBattleRootUI", typeof(SurvivalSceneUI)); });
        }

        static void Buttons(Type type, params string[] childAndHandler)
        {
            EngineLoop.RegisterPrefab(type, c =>
            {
                for (int i = 0; i < childAndHandler.Length; i += 2)
                {
                    GameObject button = c.transform.Find(childAndHandler[i]).gameObject;
                    EventDelegate.Add((button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>()).onClick,
                        new EventDelegate((MonoBehaviour)c, childAndHandler[i + 1]));
                }
            });
        }

        static T Child<T>(Component parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        static GameObject Root(string name, Type type)
        {
            return Root(EngineLoop.Placeholder(name, type), name);
        }

        static GameObject Root(GameObject asset, string name)
        {
            GameObject go = UnityEngine.Object.Instantiate(asset);
            go.name = name;
            return go;
        }

        // A UI root: its popups are the Resources prefabs of the popups shown through ShowResourcePopUp
        // (the first EPopUpType values, up to FadeView), as the scene lists them.
        static void UiRoot(string name, Type type)
        {
            GameObject asset = EngineLoop.Placeholder(name, type);
            string[] paths = new string[(int)EPopUpType.FadeView + 1];
            for (int i = 0; i < paths.Length; i++) paths[i] = "Prefab/UI/" + (EPopUpType)i;
            asset.GetComponent<BaseFormScene>().popupPrefabPaths = paths;
            Root(asset, name);
        }
    }
}
