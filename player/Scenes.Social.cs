// The social screens' prefab content: guild forms and tabs with their rows and popups, friends, mail, chat.
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterSocial()
        {
            // The lobby's buttons to the guild, the chat, the mail box and the friends (the last two are the hud's).
            EngineLoop.RegisterPrefab(typeof(LobbyMainForm), c =>
            {
                Button(c, "GuildButton", "OnGuild");
                Button(c, "ChatButton", "OnShowChattingForm");
                LobbyHud hud = c.GetComponent<LobbyHud>();
                Button(c, "PostButton", "OnShowPost", hud);
                Button(c, "FriendButton", "OnShowFriend", hud);
            });
            // The social screens close with their close buttons.
            foreach (Type closing in new[] { typeof(GuildForm), typeof(FriendForm), typeof(PostForm), typeof(ChattingForm),
                typeof(GuildContributionPopup), typeof(PostReceivePopUp), typeof(PostSendPopUp) })
                EngineLoop.RegisterPrefab(closing, c => Button(c, "CloseButton", "OnClose"));
            // The friends' notice: OK answers and closes it.
            EngineLoop.RegisterPrefab(typeof(NoticeFriendPopup), c =>
            {
                Button(c, "OkButton", "OnOK");
                Button(c, "OkButton", "OnClose");
                Button(c, "CloseButton", "OnClose");
                // Its buttons: the single OK (buttons[0]), the pair of an answer (buttons[1] confirms, buttons[2] cancels).
                Button(c, "ConfirmButton", "OnOK");
                Button(c, "ConfirmButton", "OnClose");
                Button(c, "CancelButton", "OnClose");
                ((NoticeFriendPopup)c).buttons = new[] { "OkButton", "ConfirmButton", "CancelButton" }
                    .Select(b => c.transform.Find(b).GetComponent<UIButton>()).ToArray();
            });

            // Tab forms: the tab prefabs each loads, the toggles that switch them (one group).
            TabForm(typeof(GuildForm_BeforeJoin), "GuildRecommendTab", "GuildMakeTab", "GuildRequestTab");
            TabForm(typeof(GuildForm_AfterJoin), "GuildInfoTab", "GuildBoardTab", "GuildEditTab");
            TabForm(typeof(FriendForm), "FriendListTab", "FriendRequestTab", "FriendSuggestTab");
            TabForm(typeof(PostForm), "PostGiftTab", "PostReceiveTab", "PostGMReceiveTab");
            // The two received-mail tabs are one script: the system mails' tab shows those.
            EngineLoop.RegisterPrefab("PostReceiveTab", typeof(PostBaseReceiveTab));
            EngineLoop.RegisterPrefab("PostGMReceiveTab", typeof(PostBaseReceiveTab));
            EngineLoop.RegisterPrefab(typeof(PostBaseReceiveTab), c =>
            {
                ((PostBaseReceiveTab)c).IsGMReceive = c.name == "PostGMReceiveTab";
                // A mail row: its title, sender and date labels.
                GameObject row = ((PostBaseReceiveTab)c).scrollContent.TemplatePrefab;
                foreach (string label in new[] { "Title", "Sender", "Date" })
                    Child<UILabel>(row.GetComponent<Transform>(), label);
            });

            // Before joining: the guild rows (join, ask, cancel, detail), the search, the making.
            EngineLoop.RegisterPrefab(typeof(GuildRecommendTab), c =>
            {
                Rows(((GuildRecommendTab)c).scrollContent, typeof(GuildListItem_BeforeJoin), "FreeJoinBtnObj", "OnSubmitGuildMember",
                    "RequestJoinBtnObj", "OnSubmitGuildMember", "DetailButton", "OnGuildDetail");
                ((GuildRecommendTab)c).GuildNameInput.label = ((GuildRecommendTab)c).GuildNameLabel;
                Button(c, "FindButton", "FindGuild");
            });
            EngineLoop.RegisterPrefab(typeof(GuildRequestTab), c =>
                Rows(((GuildRequestTab)c).scrollContent, typeof(GuildListItem_BeforeJoin), "CancelBtnObj", "OnCancelGuildMember", "DetailButton", "OnGuildDetail"));
            EngineLoop.RegisterPrefab(typeof(GuildMakeTab), c =>
            {
                var tab = (GuildMakeTab)c;
                EngineLoop.PlaceholderList(tab, "JoinTypeToggles", 3);
                tab.GuildNameInput.label = Child<UILabel>(tab.GuildNameInput, "Label");
                // By join type (GuildForm.JoinType): a new guild is free to join or asks; it is not closed.
                Toggles(tab, tab.JoinTypeToggles, null, null, "OnChangeJoinTypeToFreeJoin", "OnChangeJoinTypeToRequestJoin");
                tab.JoinTypeToggles[0].value = false;
                tab.JoinTypeToggles[0].gameObject.SetActive(false);
                Button(c, "MakeButton", "OnMakeGuild");
                Button(c, "FlagButton", "OnShowFlagEditPopup");
            });

            // After joining: the side buttons, the member rows, the popups' buttons.
            EngineLoop.RegisterPrefab(typeof(GuildForm_AfterJoin), c =>
            {
                Button(c, "FlagBtnObj", "OnChangeGuildFlag");
                Button(c, "RewardBtnObj", "OnAttReward");
                Button(c, "GuildOutBtnObj", "OnDropOutGuild");
                Button(c, "DonationBtnObj", "OnGuildContributionPopup");
                Button(c, "BuffButton", "ShowBuffManagementPopup");
            });
            // The managing tab: the join type toggles (by join type) and the private toggle, each sending its change when
            // tapped (the tab sets them from the guild's info), the member rows, the request, invite, level and notice
            // buttons. Its asset waits inactive: it finds its form when first shown (Awake), after the form set it.
            EngineLoop.RegisterPrefab(typeof(GuildEditTab), c =>
            {
                var tab = (GuildEditTab)c;
                c.gameObject.SetActive(false);
                EngineLoop.PlaceholderList(tab, "JoinTypeToggles", 3);
                Toggles(tab, tab.JoinTypeToggles, null);
                string[] joinTypes = { "OnChangeJoinTypeToCantJoin", "OnChangeJoinTypeToFreeJoin", "OnChangeJoinTypeToRequestJoin" };
                for (int i = 0; i < joinTypes.Length; i++)
                    Wire(tab, tab.JoinTypeToggles[i].transform, joinTypes[i]);
                Wire(tab, tab.IsPrivateGuildToggle.transform, "OnChangePrivateGuild");
                Rows(tab.scrollContent, typeof(GuildListItem_MemberList), "ManageButton", "OnManageMember", "InfoButton", "OnMemberInfo", "PostButton", "OnPostShow");
                Button(c, "RequestButton", "OnRequest");
                Button(c, "InviteButton", "OnInvite");
                Button(c, "LevelButton", "ShowLevelManagementPopup");
                Button(c, "NoticeButton", "OnUpdateNotice");
                Button(c, "DeactivateGuildBtnObj", "OnDeactivateGuild");
            });
            // The players found to invite, the players asking to join: one row kind with its buttons.
            EngineLoop.RegisterPrefab(typeof(GuildInvitePopup), c =>
            {
                Rows(((GuildInvitePopup)c).scrollContent, typeof(GuildInviteRequestListItem), "InviteBtnObj", "OnInviteGuildMember");
                Button(c, "SearchButton", "SearchFriend");
                Button(c, "CloseButton", "OnClose");
            });
            EngineLoop.RegisterPrefab(typeof(GuildInviteRequestPopup), c =>
            {
                Rows(((GuildInviteRequestPopup)c).scrollContent, typeof(GuildInviteRequestListItem), "AcceptBtnObj", "OnAcceptGuildMember",
                    "RejectBtnObj", "OnRejectGuildMember");
                Button(c, "CloseButton", "OnClose");
            });
            // The level popup: its level-up button (shown when the guild may grow) and close button.
            EngineLoop.RegisterPrefab(typeof(GuildLevelManagementPopup), c =>
            {
                Button(c, "LvOnObj", "OnLevelUp");
                Button(c, "CloseButton", "OnClose");
            });
            EngineLoop.RegisterPrefab(typeof(GuildInfoTab), c =>
                Rows(((GuildInfoTab)c).scrollContent, typeof(GuildListItem_MemberList), "ManageButton", "OnManageMember",
                    "InfoButton", "OnMemberInfo", "PostButton", "OnPostShow"));
            // The buff popup's row (a level of one buff type) is tapped to choose it.
            EngineLoop.RegisterPrefab(typeof(GuildBuffManagementPopup), c =>
            {
                MonoBehaviour row = Rows(((GuildBuffManagementPopup)c).ScrollContent, typeof(GuildBuffManagementListItem));
                Wire(row, row.transform, "OnSelecteItem");
            });
            EngineLoop.RegisterPrefab(typeof(GuildContributionPopup), c =>
            {
                Button(c, "PlusButton", "OnPlus");
                Button(c, "MinusButton", "OnMinus");
                Button(c, "ConfirmButton", "OnConfirm");
            });

            // Friends: the friend rows (details, friendly match), the request rows, the suggested players.
            EngineLoop.RegisterPrefab(typeof(FriendListTab), c =>
                EngineLoop.PlaceholderList(Rows(((FriendListTab)c).scrollContent, typeof(Friend_ListItem), "detailBtnObj", "OnDetailButtonPopup"),
                    "MedalSprite", 3));
            EngineLoop.RegisterPrefab(typeof(FriendRequestTab), c =>
                Rows(((FriendRequestTab)c).scrollContent, typeof(Friend_RequestItem), "AgreeButton", "OnAgree", "DenyButton", "OnDeny",
                    "DetailButton", "OnDetailView"));
            EngineLoop.RegisterPrefab(typeof(FriendSuggestTab), c =>
                Rows(((FriendSuggestTab)c).scrollContent, typeof(Friend_SuggestItem), "applyButtonObj", "OnAgree"));
            EngineLoop.RegisterPrefab(typeof(FriendDetailButtonPopup), c =>
            {
                Button(c, "giftBtnObj", "OnSendGift");
                Button(c, "RemoveButton", "OnRemoveFriend");
                Button(c, "DetailButton", "OnDetailView");
                Button(c, "PostButton", "OnShowPost");
            });
            // Another player's detail from a friend's or a request's row: the marks of the seven empty slots, the four
            // costume buttons and views; the model set it shows the character in, with its rider's and mount's places.
            EngineLoop.RegisterPrefab(typeof(CharacterStatInfoDetailFriendPopup), c =>
            {
                EngineLoop.PlaceholderList(c, "_NoEquip", 7);
                EngineLoop.PlaceholderList(c, "_CosBtns", 4);
                EngineLoop.PlaceholderList(c, "_CosView", 4);
            });
            // Its stats (StatInfoItem, a character's stat info too): a row for each stat.
            EngineLoop.RegisterPrefab(typeof(StatInfoItem), c => ShopRows(((StatInfoItem)c).statInfosScrollView, typeof(StatInfoListItem)));
            EngineLoop.RegisterPrefab("Friend", typeof(Camera));
            EngineLoop.RegisterPrefab(typeof(Camera), c =>
            {
                if (c.name != "Friend") return;
                Transform model = EngineLoop.PlaceholderChild(c.transform, "Model");
                EngineLoop.PlaceholderChild(model, "Dummy_Character");
                EngineLoop.PlaceholderChild(model, "Dummy_Vehicle");
            });

            // Mail: the gift rows and take-all, the opened mail's buttons, the writing popup's inputs and send.
            EngineLoop.RegisterPrefab(typeof(PostGiftTab), c =>
            {
                var tab = (PostGiftTab)c;
                Rows(tab.scrollContent, null);
                foreach (string label in new[] { "Title", "Sender", "Item" })
                    Child<UILabel>(tab.scrollContent.TemplatePrefab.transform, label);
                Button(c, "ReceiveAllButton", "OnReceiveAll");
            });
            Buttons(typeof(PostReceivePopUp), "UserReceiveButton", "OnAction", "GMReceiveButton", "OnDeleteMail");
            EngineLoop.RegisterPrefab(typeof(PostReceivePopUp), c => Button(c, "DeleteButton", "OnDeleteMail"));
            EngineLoop.RegisterPrefab(typeof(PostSendPopUp), c =>
            {
                var popup = (PostSendPopUp)c;
                popup.TitleInput.label = popup.TitleLabel;
                popup.SubStanceInput.label = popup.SubStanceLabel;
                Button(c, "SendButton", "OnSendMail");
            });

            // Chat: the channel and guild tabs, the line to type in and its send button.
            EngineLoop.RegisterPrefab(typeof(ChattingForm), c =>
            {
                var form = (ChattingForm)c;
                EngineLoop.PlaceholderList(form, "toggles", 2);
                Toggles(form, form.toggles, "OnChangeToggle");
                form.ChatInput.label = Child<UILabel>(form.ChatInput, "Label");
                Button(c, "SendButton", "OnSend");
            });

            // A friendly match asked from a friend's row, a suggested player's row, a guild member's row (its mark),
            // and from a ranked match's result (its rival).
            EngineLoop.RegisterPrefab(typeof(FriendListTab), c =>
                Button(((FriendListTab)c).scrollContent.TemplatePrefab.GetComponent<Friend_ListItem>(), "FriendlyMatchButton", "OnClickFriendlyMatch"));
            EngineLoop.RegisterPrefab(typeof(FriendSuggestTab), c =>
                Button(((FriendSuggestTab)c).scrollContent.TemplatePrefab.GetComponent<Friend_SuggestItem>(), "FriendlyMatchButton", "OnClickFriendlyMatch"));
            EngineLoop.RegisterPrefab(typeof(GuildInfoTab), c => FriendlyMatchMark(((GuildInfoTab)c).scrollContent));
            EngineLoop.RegisterPrefab(typeof(GuildEditTab), c => FriendlyMatchMark(((GuildEditTab)c).scrollContent));
            EngineLoop.RegisterPrefab(typeof(PVPResultForm), c => Button(c, "FriendlyMatchRequestButton", "OnFriendlyMatchRequestButton"));
        }

        static void FriendlyMatchMark(UIDraggablePanel2 members)
        {
            var row = members.TemplatePrefab.GetComponent<GuildListItem_MemberList>();
            Button(row, row.FriendlyMatchObj.name, "OnClickFriendlyMatch");
        }

        /// <summary>A tab form's tab prefabs and its toggles, the first on, each switching the tab.</summary>
        static void TabForm(Type type, params string[] tabs)
        {
            EngineLoop.RegisterPrefab(type, c =>
            {
                var form = (BaseTabForm)c;
                form.TabPrefabs = tabs;
                EngineLoop.PlaceholderList(form, "toggles", tabs.Length);
                Toggles(form, form.toggles, "OnChangeToggle");
            });
        }

        static int lastToggleGroup = 9000;

        /// <summary>Toggles of one group, the first on; each runs the form's handler (all the same one, or one each).</summary>
        static void Toggles(MonoBehaviour owner, UIToggle[] toggles, string all, params string[] each)
        {
            int group = ++lastToggleGroup;
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].group = group;
                toggles[i].value = i == 0;
                string handler = all ?? (i < each.Length ? each[i] : null);
                if (handler != null)
                    EventDelegate.Add(toggles[i].onChange, new EventDelegate(owner, handler));
            }
        }

        /// <summary>A button on the component's object: the child (made when missing) runs the handler (of the target, else the component's) when clicked.</summary>
        static void Button(Component c, string child, string handler, MonoBehaviour target = null)
        {
            Transform t = c.transform.Find(child) ?? EngineLoop.PlaceholderChild(c.transform, child);
            EventDelegate.Add((t.GetComponent<UIButton>() ?? t.gameObject.AddComponent<UIButton>()).onClick, new EventDelegate(target ?? (MonoBehaviour)c, handler));
        }

        /// <summary>A list's row: its script (filled as a placeholder's) on the list's template, with the row's buttons.</summary>
        static MonoBehaviour Rows(UIDraggablePanel2 list, Type row, params string[] childAndHandler)
        {
            list.CellHeight = 100f;
            if (row == null)
                return null;
            var script = (MonoBehaviour)EngineLoop.PlaceholderComponent(list.TemplatePrefab, row);
            for (int i = 0; i < childAndHandler.Length; i += 2)
                Button(script, childAndHandler[i], childAndHandler[i + 1]);
            return script;
        }
    }
}
