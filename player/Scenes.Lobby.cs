// The lobby area's prefab content: the lobby (main form, top bar, lobby sets, vehicles), options, character detail, the start's and lobby's popups.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterLobby()
        {
            // The lobby's UI camera is a camera (NGUI's UICamera sits on one): web views are sized through it.
            EngineLoop.RegisterPrefab(typeof(LobbySceneUI), c =>
            {
                UICamera ui = ((LobbySceneUI)c).uiCamera ?? c.GetComponentInChildren<UICamera>();
                if (ui != null && ui.GetComponent<Camera>() == null) EngineLoop.PlaceholderComponent(ui.gameObject, typeof(Camera));
            });
            // The lobby's main form carries its hud and shows the top bar.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                LobbyHud hud = c.GetComponent<LobbyHud>() ?? (LobbyHud)EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                ((LobbyMainForm)c).showTopBar = true;
                // The hud's notice board and survey buttons.
                Wire(hud, EngineLoop.PlaceholderChild(c.transform, "NoticeBoardButton"), "OnNoticeBoard");
                var survey = (GameObject)typeof(LobbyHud).GetField("ServeyButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hud);
                Wire(hud, survey.transform, "OnShowServey");
                // The quest button waits hidden until the quests are known (QuestState shows it when there is one).
                ((Component)typeof(LobbyHud).GetField("QuestStateButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hud)).gameObject.SetActive(false);
            });
            // The notice board closes with its close button; the survey opens with its button; the review popup's
            // answers (good, bad, later, close).
            EngineLoop.RegisterPrefab(typeof(WebViewPopup_Notice), c => EngineLoop.PlaceholderChild(c.transform, "CloseButton"));
            Buttons(typeof(WebViewPopup_Notice), "CloseButton", "OnClose");
            EngineLoop.RegisterPrefab(typeof(ServeyPopup), c => EngineLoop.PlaceholderChild(c.transform, "ServeyButton"));
            Buttons(typeof(ServeyPopup), "ServeyButton", "OnServey");
            EngineLoop.RegisterPrefab(typeof(ReviewPopup), c =>
            {
                EngineLoop.PlaceholderChild(c.transform, "GoodButton");
                EngineLoop.PlaceholderChild(c.transform, "BadButton");
            });
            Buttons(typeof(ReviewPopup), "GoodButton", "OnGood", "BadButton", "OnBad", "LaterBtn", "OnLater", "CloseBtn", "OnEndClose");
            // The top bar: the profile's buttons to the character's detail and to the character select; the options.
            EngineLoop.RegisterPrefab(typeof(LobbyTopHud), c =>
            {
                LobbyProfile profile = ((LobbyTopHud)c).profile;
                Wire(profile, EngineLoop.PlaceholderChild(profile.transform, "DetailButton"), "GotoCharacterDetailInfo");
                Wire(profile, EngineLoop.PlaceholderChild(profile.transform, "CharSelectButton"), "GotoCharCreateSelect");
                Wire(c, EngineLoop.PlaceholderChild(c.transform, "OptionButton"), "OnShowOption");
            });
            // The other full forms the top bar names with its title (LobbyTopHud.UpdateTitle) show it too.
            foreach (Type form in new[] { typeof(InventoryForm), typeof(ShopForm2), typeof(PVEChapterForm), typeof(WorldRaidReadyForm),
                typeof(SkillStatForm), typeof(GuildForm), typeof(GuildForm_AfterJoin), typeof(ItemAdvancementForm), typeof(ItemEnchantForm),
                typeof(MaterialEditForm), typeof(CharDetailInfo), typeof(AdventureForm), typeof(SurvivalForm) })
                EngineLoop.RegisterPrefab(form, c => ((BaseForm)c).showTopBar = true);
            // The options: the game, play and account tabs (made under the tab root when first chosen), chosen by
            // the toggles at the top.
            EngineLoop.RegisterPrefab(typeof(OptionForm), c =>
            {
                var form = (OptionForm)c;
                form.TabPrefabs = new[] { "OptionGameTab", "OptionPlayTab", "OptionAccountTab" };
                form.toggles = new UIToggle[form.TabPrefabs.Length];
                for (int i = 0; i < form.toggles.Length; i++)
                {
                    UIToggle toggle = form.toggles[i] = Child<UIToggle>(c, form.TabPrefabs[i].Replace("Option", "").Replace("Tab", "") + "Toggle");
                    toggle.group = 41;
                    toggle.startsActive = i == 0;
                    EventDelegate.Add(toggle.onChange, new EventDelegate(form, "OnChangeToggle"));
                }
            });
            // The game tab's switches: push, night push, friendly matches (on / off), the language.
            EngineLoop.RegisterPrefab(typeof(OptionGameTab), c =>
            {
                foreach (string button in new[] { "PushOnButton", "PushOffButton", "NightPushOnButton", "NightPushOffButton",
                    "FriendlyMatchOnButton", "FriendlyMatchOffButton" })
                    EngineLoop.PlaceholderChild(c.transform, button);
            });
            Buttons(typeof(OptionGameTab), "PushOnButton", "OnPushEnable", "PushOffButton", "OnPushDisable",
                "NightPushOnButton", "OnNightPushEnable", "NightPushOffButton", "OnNightPushDisable",
                "FriendlyMatchOnButton", "OnFriendlyMatchEnable", "FriendlyMatchOffButton", "OnFriendlyMatchDisable",
                "LanguageButton", "OnChangeLocalLanguage");
            // The label popup's two-button row (yes/no, withdraw/cancel ...): its link button answers yes, its exit
            // button no.
            EngineLoop.RegisterPrefab(typeof(Popup_LabelOnlyPopup), c =>
            {
                Transform row = c.transform.Find("PermissionButton");
                Wire(c, EngineLoop.PlaceholderChild(row, "LinkButton"), "Click_ButtonOK");
                Wire(c, EngineLoop.PlaceholderChild(row, "ExitButton"), "Click_CloseButton");
            });
            // A character's detail: the model set it shows the character in, the tabs (detail, statistics, battle
            // record) with their toggles, the equipment's empty slots, the rename button.
            EngineLoop.RegisterPrefab("CharDetailModel", typeof(Camera));
            EngineLoop.RegisterPrefab(typeof(Camera), c =>
            {
                if (c.name != "CharDetailModel") return;
                EngineLoop.PlaceholderChild(EngineLoop.PlaceholderChild(c.transform, "Model"), "Dummy_Character");
            });
            EngineLoop.RegisterPrefab(typeof(CharDetailInfo), c =>
            {
                var form = (CharDetailInfo)c;
                form.modelPrefab = "CharDetailModel";
                // What the form fetches is not part of the prefab: it asks the server while these are null.
                form.DetailInfo = null;
                form.BattleStatisticsInfoList = null;
                var tabs = new[] { "DetailTab", "StatisticsTab", "RecordTab" };
                var toggles = tabs.Select(t => Child<UIToggle>(c, t)).ToArray();
                foreach (UIToggle toggle in toggles) toggle.group = 42;
                toggles[0].startsActive = true;
                typeof(CharDetailInfo).GetField("Toggles", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, toggles);
                // The detail tab belongs to the form (not to a blank form of its own).
                UnityEngine.Object.DestroyImmediate(form._CharacterDetail.ParentForm.gameObject, true);
                form._CharacterDetail.ParentForm = form;
                EngineLoop.PlaceholderList(form._CharacterDetail, "NoEquip", 7);
                // The icons of the two equipped skills.
                EngineLoop.PlaceholderList(form._CharacterDetail, "SkillIconList", 2);
            });
            Buttons(typeof(CharDetailInfo), "DetailTab", "OnCharacterDetail", "StatisticsTab", "OnCharacterStatistics",
                "RecordTab", "OnCharacterBattleRecord");
            // The statistics tab's row: a weapon kind's name, win rate and accuracy, the mark of the chosen kind.
            EngineLoop.RegisterPrefab(typeof(CharDetailInfo), c =>
                ShopRows(((CharDetailInfo)c)._CharacterStatistics.ScrollContent, typeof(CharacterStatistics_ListItem)));
            EngineLoop.RegisterPrefab(typeof(CharDetailInfo), c => Wire(((CharDetailInfo)c)._CharacterDetail,
                c.transform.Find("_CharacterDetail/RenameButton"), "ClickRename"));
            // The reward popup (a quest's): the place of a single reward's card, the two places of a pair's; its OK
            // button (the tip is its text) closes it.
            EngineLoop.RegisterPrefab(typeof(Popup_TitleIconTipPopup), c =>
            {
                var places = new System.Collections.Generic.List<Transform> { EngineLoop.PlaceholderChild(GetField<GameObject>(c, "RewordItem1").transform, "ItemPosition") };
                for (int i = 1; i <= 2; i++) places.Add(EngineLoop.PlaceholderChild(GetField<GameObject>(c, "RewordItem2").transform, "ItemPosition" + i));
                SetField(c, "ItemCardPositionList", places);
                Transform ok = EngineLoop.PlaceholderChild(c.transform, "OkButton");
                GetField<UILabel>(c, "TipLabel").transform.SetParent(ok, false);
                Wire(c, ok, "OnClose");
            });
            // The text input popup confirms with its OK button, or its price button when the input costs.
            Buttons(typeof(Popup_LabelMessageInput), "OkButton", "OnOk", "PriceButton", "OnOk");
            // The options form closes with its close button.
            EngineLoop.RegisterPrefab(typeof(OptionForm), c => EngineLoop.PlaceholderChild(c.transform, "CloseButton"));
            Buttons(typeof(OptionForm), "CloseButton", "OnClose");
            // The language popup: a row for each language (its chosen and not chosen look), tapped to choose it.
            EngineLoop.RegisterPrefab(typeof(OptionLanguagePopup), c =>
            {
                foreach (var field in typeof(OptionLanguagePopup).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(OptionLanguagePopup.LanguageButton)))
                {
                    Transform row = EngineLoop.PlaceholderChild(c.transform, field.Name);
                    var button = new OptionLanguagePopup.LanguageButton
                    {
                        OnButton = EngineLoop.PlaceholderChild(row, "OnButton").gameObject,
                        OffButton = EngineLoop.PlaceholderChild(row, "OffButton").gameObject,
                    };
                    field.SetValue(c, button);
                }
            });
            Buttons(typeof(OptionLanguagePopup), "KorButton", "OnKorButton", "EngButton", "OnEngButton", "JapButton", "OnJapButton",
                "ThiButton", "OnThiButton", "Zh_CnButton", "OnZh_CnButton", "Zh_TwButton", "OnZh_TwButton", "ViButton", "OnVIButton",
                "UGButton", "OnUGButton");
            // The account tab: each sign-in row's link and linked objects, its own; log out and delete account.
            EngineLoop.RegisterPrefab(typeof(OptionAccountTab), c =>
            {
                foreach (var field in typeof(OptionAccountTab).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(OptionAccountTab.SocialButton)))
                {
                    Transform row = EngineLoop.PlaceholderChild(c.transform, field.Name);
                    var buttons = new OptionAccountTab.SocialButton();
                    foreach (string part in new[] { "OnButton", "OffButton" })
                        typeof(OptionAccountTab.SocialButton).GetField(part, BindingFlags.Instance | BindingFlags.NonPublic)
                            .SetValue(buttons, EngineLoop.PlaceholderChild(row, part).gameObject);
                    field.SetValue(c, buttons);
                }
            });
            Buttons(typeof(OptionAccountTab), "LogoutButton", "OnLogOut", "DropOutButton", "OnDestroyAccount",
                "KakaoButtons/OnButton", "OnDeviceConnect", "GoogleButtons/OnButton", "OnDeviceConnect",
                "OTPButtons/OnButton", "OnLinkWithOTP", "FacebookButtons/OnButton", "OnFacebookConnect");
            // The lobby set of each arena rank (Lobby01 ...): its action script and the points the camera, the
            // character, the vehicle and the rank's flag are placed at.
            for (int rank = 1; rank <= 9; rank++) EngineLoop.RegisterPrefab(string.Format("Lobby{0:00}", rank), typeof(LobbyMainAction));
            EngineLoop.RegisterPrefab(typeof(LobbyMainAction), c =>
            {
                foreach (string point in new[] { "DummyCameraRoot", "CameraStart", "Dummy_Character_Lobby", "Dummy_Vehicle_Lobby", "Dummy_Flag" })
                    EngineLoop.PlaceholderChild(c.transform, point);
            });
            for (int rank = 1; rank <= 9; rank++) EngineLoop.RegisterPrefab("Flag0" + rank, typeof(AnimationWrapper));
            // An animation wrapper plays the animation (its clip) on its object.
            EngineLoop.RegisterPrefab(typeof(AnimationWrapper), c =>
            {
                var animation = c.GetComponent<Animation>() ?? (Animation)EngineLoop.PlaceholderComponent(c.gameObject, typeof(Animation));
                if (animation.clip == null)
                {
                    animation.clip = new AnimationClip { name = c.name };
                    animation.AddClip(animation.clip, c.name);
                }
            });
            // The vehicles' skeletons (wolf, horse, bear): a saddle the rider links to, the skin's attachment point,
            // the lobby's and the battle's animation, the run effect; each vehicle item's skin (l_Item AssetName).
            foreach (string prefix in new[] { "VS", "VH", "VB" }) EngineLoop.RegisterPrefab(prefix + "_Skeleton", typeof(VehicleCostume));
            EngineLoop.RegisterPrefab(typeof(VehicleCostume), c =>
            {
                foreach (Type part in new[] { typeof(PlayerSaddle), typeof(PlayerCollider), typeof(Animator), typeof(AnimSwitch),
                    typeof(PlayerAnimationLobby), typeof(VehicleRunEffect) })
                    if (c.GetComponent(part) == null) EngineLoop.PlaceholderComponent(c.gameObject, part);
                ((VehicleCostume)c).defaultSkin = null;
            });
            for (int i = 1; i <= 3; i++) EngineLoop.RegisterPrefab("horse_" + i, typeof(VehiclePartsData));
        }

        // A button on `button` that calls target's handler.
        static void Wire(Component target, Transform button, string handler)
        {
            EventDelegate.Add((button.GetComponent<UIButton>() ?? button.gameObject.AddComponent<UIButton>()).onClick,
                new EventDelegate((MonoBehaviour)target, handler));
        }
    }
}
