// The lobby's prefab content: the lobby's main form and its model (the lobby set of each arena rank).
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
            // The lobby's main form carries its hud and shows the top bar.
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                if (c.GetComponent<LobbyHud>() == null) EngineLoop.PlaceholderComponent(c.gameObject, typeof(LobbyHud));
                ((LobbyMainForm)c).showTopBar = true;
            });
            // The top bar: the profile's buttons to the character's detail and to the character select; the options.
            EngineLoop.RegisterPrefab(typeof(LobbyTopHud), c =>
            {
                LobbyProfile profile = ((LobbyTopHud)c).profile;
                Wire(profile, EngineLoop.PlaceholderChild(profile.transform, "DetailButton"), "GotoCharacterDetailInfo");
                Wire(profile, EngineLoop.PlaceholderChild(profile.transform, "CharSelectButton"), "GotoCharCreateSelect");
                Wire(c, EngineLoop.PlaceholderChild(c.transform, "OptionButton"), "OnShowOption");
            });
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
            // A character's face animation plays on its skeleton's face mesh.
            EngineLoop.RegisterPrefab(typeof(PlayerAnimationFacial), c =>
            {
                var facial = (PlayerAnimationFacial)c;
                if (facial.FaceAnimationComp == null) facial.FaceAnimationComp = (Animation)EngineLoop.PlaceholderComponent(c.gameObject, typeof(Animation));
            });
        }

        // A button on `button` that calls target's handler.
        static void Wire(Component target, Transform button, string handler)
        {
            EventDelegate.Add((button.GetComponent<UIButton>() ?? button.gameObject.AddComponent<UIButton>()).onClick,
                new EventDelegate((MonoBehaviour)target, handler));
        }
    }
}
