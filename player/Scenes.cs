// The scenes of the game as the engine would load them: each scene name and the root objects it holds.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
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
            ("HB_Skeleton", typeof(PlayerCostume)), ("HN_Skeleton", typeof(PlayerCostume)), ("HS_Skeleton", typeof(PlayerCostume)),
            ("DrawSettings", typeof(DrawCustomSetting)), ("LobbyTop", typeof(LobbyTopHud)), ("TopMenuBar", typeof(LobbyTopHud)), ("ReconnectPopup", typeof(Popup_ReconnectPopup)), ("SellPopup", typeof(ItemSellPopup)), ("Tutorial_Popup_Notice", typeof(TutorialUICommon)),
        };

        // Each area's prefab content, in its own file (Scenes.<Area>.cs).
        static partial void RegisterLobby();
        static partial void RegisterBattle();
        static partial void RegisterItems();
        static partial void RegisterShop();
        static partial void RegisterPvp();
        static partial void RegisterRaid();
        static partial void RegisterSocial();
        static partial void RegisterTutorial();

        public static void Register()
        {
            RegisterLobby(); RegisterBattle(); RegisterItems(); RegisterShop(); RegisterPvp(); RegisterRaid(); RegisterSocial();
            RegisterTutorial();
            foreach (var p in prefabs) EngineLoop.RegisterPrefab(p.prefab, p.script);
            // The sound list prefab: the banks the game plays from, with their types (listed in Resources/FMOD_bank_list
            // too); their events are sounds, not shipped.
            EngineLoop.RegisterPrefab(typeof(FmodSoundList), c =>
            {
                foreach (var bank in new[] { ("Master_bank", BANKTYPE.NULL), ("Master_bank.strings", BANKTYPE.NULL), ("BGM_Title", BANKTYPE.TITLE),
                    ("BGM_Lobby", BANKTYPE.LOBBY), ("BGM_PVP", BANKTYPE.BATTLE_ARENA), ("UI", BANKTYPE.NULL), ("UI_Battle", BANKTYPE.NULL),
                    ("Effect_Battle", BANKTYPE.NULL), ("Character", BANKTYPE.NULL), ("SoundBox", BANKTYPE.NULL), ("State", BANKTYPE.NULL), ("CutScene", BANKTYPE.NULL) })
                {
                    ((FmodSoundList)c).BankList.Add(bank.Item1);
                    ((FmodSoundList)c).SoundAssetList.Add(new FmodAssetList { bankname = bank.Item1, bankType = (int)bank.Item2 });
                }
            });
            // Only the survival loading screen holds a matching room.
            EngineLoop.RegisterPrefab(typeof(LoadingViewer), c =>
            {
                if (c.name != "LoadingUI") return;
                UnityEngine.Object.DestroyImmediate(((LoadingViewer)c).matchingRoomForm.gameObject, true);
                ((LoadingViewer)c).matchingRoomForm = null;
            });
            // The patch loading slide: a background texture and the two textures it fades between.
            EngineLoop.RegisterPrefab(typeof(PatchLoadingView), c =>
            {
                c.gameObject.AddComponent<UITexture>();
                ((PatchLoadingView)c).uiTexture = new[] { Child<UITexture>(c, "Slide1"), Child<UITexture>(c, "Slide2") };
            });
            // The character parts that the items name (l_Item AssetName): each a part of its kind.
            var parts = new[] { ("helmet", CharacterPartsType.HEAD), ("hair", CharacterPartsType.HEAD), ("face", CharacterPartsType.FACE),
                ("chest", CharacterPartsType.BODY), ("vambrace", CharacterPartsType.ARMS), ("boots", CharacterPartsType.LEGS),
                ("shortbow", CharacterPartsType.BOW) };
            foreach (var part in parts)
                for (int i = 1; i <= 3; i++) EngineLoop.RegisterPrefab(part.Item1 + "_" + i, typeof(CharacterPartsData));
            EngineLoop.RegisterPrefab(typeof(CharacterPartsData), c =>
            {
                ((CharacterPartsData)c).PartsType = parts.First(p => c.name.StartsWith(p.Item1 + "_")).Item2;
                // A face is itself the skinned mesh with its facial animation.
                if (((CharacterPartsData)c).PartsType == CharacterPartsType.FACE)
                    EngineLoop.PlaceholderComponent(c.gameObject.AddComponent<SkinnedMeshRenderer>().gameObject, typeof(Animation));
            });
            // A character's skeleton is animated, its face too; each attachment point takes its kind of part.
            EngineLoop.RegisterPrefab(typeof(PlayerCostume), c =>
            {
                var costume = (PlayerCostume)c;
                foreach (Type part in new[] { typeof(Animator), typeof(AnimSwitch), typeof(PlayerAnimationBattle), typeof(PlayerAnimationBow),
                    typeof(PlayerAnimationFacial), typeof(PlayerAnimationLobby), typeof(PlayerLinkPoint) })
                    EngineLoop.PlaceholderComponent(c.gameObject, part);
                costume.HeadPoint.PartsType = CharacterPartsType.HEAD;
                costume.FacePoint.PartsType = CharacterPartsType.FACE;
                costume.ArmsPoint.PartsType = CharacterPartsType.ARMS;
                costume.BodyPoint.PartsType = CharacterPartsType.BODY;
                costume.LegsPoint.PartsType = CharacterPartsType.LEGS;
                costume.BowPoint.PartsType = CharacterPartsType.BOW;
                costume.CrossbowLPoint.PartsType = costume.CrossbowRPoint.PartsType = CharacterPartsType.CROBOW;
            });
            // The lobby's top bar: its bar objects, the goods labels (LobbyTopHud.E_TYPE) and the quick menu entries.
            EngineLoop.RegisterPrefab(typeof(LobbyTopHud), c =>
            {
                EngineLoop.PlaceholderList(c, "TopObject", 7);
                EngineLoop.PlaceholderList(c, "lblValues", 7);
                EngineLoop.PlaceholderList(c, "QuickInfoList", 9);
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
            // The name popup: each make panel holds its name input and the create and new-name buttons.
            EngineLoop.RegisterPrefab(typeof(CharacterNameInputPopup), c =>
            {
                foreach (string side in new[] { "Man", "Woman" })
                {
                    Transform make = c.transform.Find("_" + side + "Make"), name = c.transform.Find("_create" + side + "Name");
                    name.SetParent(make, false);
                    name.gameObject.AddComponent<UIInput>().label = name.GetComponent<UILabel>();
                    EngineLoop.PlaceholderChild(make, "CreateButton");
                    EngineLoop.PlaceholderChild(make, "RandomNameButton");
                }
            });
            // A toast's animation plays while it shows; the toast closes when its time is up (or the animation ends,
            // here later than the default time).
            EngineLoop.RegisterPrefab(typeof(SimpleToastPopup), c =>
            {
                var clip = new AnimationClip { name = "Fx_ToastPopup" };
                clip.SetCurve("", typeof(Transform), "localScale.x", new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(3f, 1f)));
                var animation = (Animation)typeof(SimpleToastPopup).GetField("PopupAni", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
                animation.AddClip(clip, clip.name);
                animation.clip = clip;
            });
            // The buttons of the prefabs and the handlers they call.
            Buttons(typeof(Popup_LabelOnlyPopup), "OkButton", "Click_ButtonOK", "CloseButton", "Click_CloseButton");
            Buttons(typeof(LoginAgreement), "Button", "AgreementButton");
            Buttons(typeof(CharSelectForm), "manNotMake", "manMakeChar", "womanNotMake", "womanMakeChar", "manProfile", "selectMan", "womanProfile", "selectWoman");
            Buttons(typeof(CharacterNameInputPopup), "_ManProfile", "clickManProfile", "_WomanProfile", "clickWomanProfile",
                "_ManMake/CreateButton", "createPlayer", "_WomanMake/CreateButton", "createPlayer",
                "_ManMake/RandomNameButton", "refreshRandomName", "_WomanMake/RandomNameButton", "refreshRandomName");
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
            // Scene LobbyNew: also the lobby's camera and the root it moves with.
            EngineLoop.RegisterScene("LobbyNew", () =>
            {
                Root("SceneManager", typeof(MainSceneManager));
                UiRoot("RootUI", typeof(LobbySceneUI));
                new GameObject("MainCameraRoot");
                var camera = new GameObject("MainCamera", typeof(Camera), typeof(UnityStandardAssets.ImageEffects.BlurOptimized)) { tag = "MainCamera" };
            });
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
            return EngineLoop.PlaceholderChild(parent.transform, name).gameObject.AddComponent<T>();
        }

        // An effect prefab's cut scene (its art not shipped): a blank object carrying the scene's script, the
        // animation it names CutSceenAni (a clip of `seconds`) and the AnimationWrapper over it. With `close` the clip
        // plays on its own and ends by calling that handler of the script (the art's event); without, its caller plays it.
        static GameObject CutScene(string name, Type scene, float seconds, string close = null)
        {
            GameObject fx = EngineLoop.Placeholder(name, scene);
            ShopAnimation(fx, name, seconds);
            Animation animation = fx.GetComponent<Animation>();
            if (close != null)
            {
                animation.clip.AddEvent(new AnimationEvent { time = seconds, functionName = close });
                animation.playAutomatically = true;
            }
            scene.GetField("CutSceenAni").SetValue(fx.GetComponent(scene), animation);
            EngineLoop.PlaceholderComponent(fx, typeof(AnimationWrapper));
            return fx;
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
        // (the first EPopUpType values, up to FadeView), as the scene lists them, and its anchors.
        static void UiRoot(string name, Type type)
        {
            GameObject asset = EngineLoop.Placeholder(name, type);
            string[] paths = new string[(int)EPopUpType.FadeView + 1];
            for (int i = 0; i < paths.Length; i++) paths[i] = "Prefab/UI/" + (EPopUpType)i;
            asset.GetComponent<BaseFormScene>().popupPrefabPaths = paths;
            // The anchors the forms and huds are placed under (the battle UI uses nine).
            var anchors = new Transform[9];
            for (int i = 0; i < anchors.Length; i++) anchors[i] = EngineLoop.PlaceholderChild(asset.transform, "Anchor" + i);
            asset.GetComponent<BaseFormScene>().anchors = anchors;
            Root(asset, name);
        }
    }
}
