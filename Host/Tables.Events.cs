using System.Collections.Generic;
using System.Linq;
using IxreLix.UI;
using Transhipment;
using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>The event screen and its member ranking, the drive-contest result, the guild chat, the Guild
        /// scene's team panel and the account transfer windows.</summary>
        static partial void FillEvents()
        {
            // The event screen: the HUD on the UI root (it looks for the camera below it), its buttons and the
            // return to the main menu (EventHUDRoot).
            Engine.Scenes["Event"] = () =>
            {
                Transform root = SceneUI().transform.parent;
                EventHUD hud = root.gameObject.AddComponent<EventHUD>();
                root.gameObject.AddComponent<EventHUDRoot>();
                Set(hud, "noticeWebPanelPrefab", Resources.Load("UIs/Shareds/Notice Web Panel"));
                Set(hud, "eventRewardItemViews", Enumerable.Range(1, 5).Select(i => Child(root, "Reward " + i, typeof(EventRewardItemView)).GetComponent<EventRewardItemView>()).ToList());
                Set(hud, "battleStartButton", MessageButton(root, "Battle Start Button", root.gameObject, "LoadReplayCourseSelect").gameObject);
                Set(hud, "teamRankingButton", MessageButton(root, "Team Ranking Button", root.gameObject, "OnTeamRankingButton").gameObject);
                Transform rank = Child(root, "Rank");
                Set(hud, "rankObject", rank.gameObject);
                Set(hud, "eventRewardItemView", Child(rank, "Ranking Reward", typeof(EventRewardItemView)).GetComponent<EventRewardItemView>());
                MessageButton(root, "Detail Button", root.gameObject, "OnDetailButton");
                MessageButton(root, "Return Button", root.gameObject, "OnPressReturnButton");
            };
            Engine.Scenes["EventRanking"] = () =>
            {
                Transform root = SceneUI().transform.parent;
                Set(root.gameObject.AddComponent<EventRankingHUD>(), "memberLabelPrefab", Resources.Load("UIs/EventHUD/Event Member Label"));
                MessageButton(root, "Return Button", root.gameObject, "OnPressReturnButton");
            };
            Prefab("UIs/EventHUD/Event Member Label", () => Widget("Event Member Label", typeof(EventMemberLabel)));

            // The drive-contest result, shown over the course after a drive-contest hole: its views start
            // hidden; the touch panel's button is pointed at the HUD by the HUD itself.
            Prefab("UIs/GolfCourseHUD/DriconEventResultHUD", () =>
            {
                GameObject hud = Widget("Dricon Event Result HUD", typeof(DriconEventResultHUD));
                DriconEventResultHUD result = hud.GetComponent<DriconEventResultHUD>();
                Transform touch = Child(hud.transform, "Touch Screen");
                Child(touch, "Touch Area", typeof(UIButton), typeof(UIButtonMessage));
                Set(result, "touchScreenMessagePanel", touch.gameObject);
                Set(result, "driconScoreView", Child(hud.transform, "Score View", typeof(DriconEventStageResultScore)).gameObject);
                Set(result, "rewardItemView", Child(hud.transform, "Reward View", typeof(DriconEventStageResultReward)).gameObject);
                Set(result, "nextTargetView", Child(hud.transform, "Next Target View", typeof(DriconEventStageResultNextTarget)).gameObject);
                Set(result, "retryMessageView", Child(hud.transform, "Retry Message View").gameObject);
                Transform home = Child(hud.transform, "Home Button View");
                StaticCallButton(home, "Home Button", "Eagle.SceneSelector.LoadMainMenu");
                Set(result, "homeButtonView", home.gameObject);
                foreach (Transform view in hud.transform) view.gameObject.SetActive(false);
                return hud;
            });

            // The guild chat: the same window in the main menu, the Guild scene and the screens that load it.
            Prefab(GuildChatUI.chatUIPath, () => Widget("Chat Container", typeof(GuildChatUI)));
            Prefab("UIs/GuildChatUI/2DParts/Day Separator", () =>
            {
                GameObject separator = Widget("Day Separator", typeof(DaySeparator));
                Child(separator.transform, "Day Label", typeof(UILabel));
                return separator;
            });
            Prefab("UIs/GuildChatUI/2DParts/Player Message", () => ChatRow("Player Message", ChatMessage.AlignmentType.Right));
            Prefab("UIs/GuildChatUI/2DParts/Others Message", () => ChatRow("Others Message", ChatMessage.AlignmentType.Left));
            Prefab("UIs/GuildChatUI/2DParts/Alert Message", () => ChatRow("Alert Message", ChatMessage.AlignmentType.Left));
            Engine.SceneValues[typeof(GuildChatUI)] = c =>
            {
                Transform chat = c.transform;
                Set(c, "positionTweens", new List<TweenPosition> { Child(chat, "Chat Window", typeof(TweenPosition)).GetComponent<TweenPosition>() });
                Transform panel = Child(chat, "Messages Panel", typeof(UIPanel), typeof(UIScrollView));
                Set(c, "messagesPanel", panel.GetComponent<UIScrollView>());
                Set(c, "messagesTable", Child(panel, "Messages", typeof(UITable)).GetComponent<UITable>());
                Set(c, "chatDaySeparatorPrefab", Resources.Load("UIs/GuildChatUI/2DParts/Day Separator"));
                Set(c, "playerMessagePrefab", Resources.Load("UIs/GuildChatUI/2DParts/Player Message"));
                Set(c, "othersMessagePrefab", Resources.Load("UIs/GuildChatUI/2DParts/Others Message"));
                Set(c, "alertsMessagePrefab", Resources.Load("UIs/GuildChatUI/2DParts/Alert Message"));
                UIInput input = Child(chat, "Message Input", typeof(UIInput)).GetComponent<UIInput>();
                input.onSubmit.Add(new EventDelegate((MonoBehaviour)c, "OnChatMessageSubmit"));
                Set(c, "messageInput", input);
                Set(c, "submitButton", MessageButton(chat, "Submit Button", chat.gameObject, "OnChatMessageSubmit").GetComponent<UIButton>());
                Set(c, "switchingModeButton", MessageButton(chat, "Stamp Mode Button", chat.gameObject, "OnSwitchingButton").GetComponent<UIButton>());
                Set(c, "reloadButton", MessageButton(chat, "Reload Button", chat.gameObject, "OnReloadMessages").GetComponent<UIButton>());
                // The stamp panel's card is StampSubmitPanel's scene value (Tables.Realtime.cs).
                StampSubmitPanel stamps = Child(chat, "Stamp Panel", typeof(StampSubmitPanel)).GetComponent<StampSubmitPanel>();
                Set(stamps, "grid", Child(stamps.transform, "Grid", typeof(UIGrid)).GetComponent<UIGrid>());
                stamps.gameObject.SetActive(false);
                Set(c, "stampSubmitPanel", stamps);

                // A tap on the toggle opens or closes the window; the frame's height tween then ends in
                // OnToggleTweenFinished. The "new" badge and the mini window of the latest message start hidden.
                GameObject toggle = MessageButton(chat, "Chat Toggle Button", null, "ToggleChatWindow").gameObject;
                toggle.AddComponent<BoxCollider>();
                ChatToggleButton toggleButton = toggle.AddComponent<ChatToggleButton>();
                Set(toggleButton, "toggleButton", toggle.GetComponent<UIButton>());
                TweenHeight height = Child(chat, "Chat Frame", typeof(UISprite), typeof(TweenHeight)).GetComponent<TweenHeight>();
                height.onFinished.Add(new EventDelegate(toggleButton, "OnToggleTweenFinished"));
                Set(toggleButton, "tweenHeight", height);
                GameObject badge = Child(toggle.transform, "New", typeof(UISprite)).gameObject;
                badge.SetActive(false);
                Set(toggleButton, "toggleButtonNew", badge);
                MiniChatMessageWindow mini = Child(chat, "Mini Message Window", typeof(MiniChatMessageWindow), typeof(TweenPosition)).GetComponent<MiniChatMessageWindow>();
                Set(mini, "tween", mini.GetComponent<TweenPosition>());
                mini.gameObject.SetActive(false);
                Set(toggleButton, "miniMessageWindow", mini);
                Set(c, "chatToggleButton", toggleButton);
            };

            // The Guild scene: the team shown (the player's own, or the one registered under
            // GuildInfo.displayGuildIdKey) with its member cards and, for another team, the join button; and
            // the guild chat; its return button goes back to the main menu. The master's own team shows the
            // settings button (it shows the team settings dialog) and the management cards, whose manage
            // button opens the member dialog; its master and sub-masters see the join requests' list.
            Engine.Scenes["Guild"] = () =>
            {
                Transform camera = SceneUI().transform;
                StaticCallButton(camera, "Return Button", "Eagle.SceneSelector.LoadMainMenu");
                Transform panel = Child(camera, "Team Information", typeof(TeamInformationPanel));
                TeamInformationPanel info = panel.GetComponent<TeamInformationPanel>();
                Transform list = Child(panel, "Member List", typeof(UIPanel), typeof(UIScrollView));
                Transform members = Child(list, "Members", typeof(UITable), typeof(UIDragScrollView));
                Set(info, "memberListTable", members.GetComponent<UITable>());
                foreach (string card in new[] { "teamManagementSelfPrefab", "teamMemberOtherPrefab", "teamMemberSelfPrefab" })
                {
                    Set(info, card, Resources.Load("UIs/Guild/Team Member"));
                }
                Set(info, "teamManagementOtherPrefab", Resources.Load("UIs/Guild/Team Management Member"));
                GameObject join = MessageButton(panel, "Join Button", panel.gameObject, "OnJoinTeam").gameObject;
                Set(info, "joinButtonLabel", Child(join.transform, "Label", typeof(UILabel)).GetComponent<UILabel>());
                Set(info, "otherTeamMemberOnlyObjects", new List<GameObject> { join });

                Transform settings = Child(panel, "Team Management Dialog", typeof(TeamManagementDialog));
                TeamManagementDialog settingsDialog = settings.GetComponent<TeamManagementDialog>();
                Set(settingsDialog, "nameInput", Child(settings, "Name Input", typeof(UIInput)).GetComponent<UIInput>());
                Set(settingsDialog, "commentInput", Child(settings, "Comment Input", typeof(UIInput)).GetComponent<UIInput>());
                Set(settingsDialog, "autoApproveToggle", Child(settings, "Auto Approve Toggle", typeof(UIToggle)).GetComponent<UIToggle>());
                MessageButton(settings, "Save Button", settings.gameObject, "OnClickSaveButton");
                MessageButton(settings, "Close Button", settings.gameObject, "OnClickCloseButton");
                settings.gameObject.SetActive(false);
                Set(info, "teamManagementDialog", settingsDialog);
                Transform settingsButton = Child(panel, "Settings Button", typeof(UIButton), typeof(UIButtonActivate));
                settingsButton.GetComponent<UIButtonActivate>().target = settings.gameObject;
                Set(info, "masterOnlyObjects", new List<GameObject> { settingsButton.gameObject });

                Transform member = Child(panel, "Member Management Dialog", typeof(TeamMemberManagementDialog));
                foreach (string button in new[] { "SubMaster", "General", "Kick", "Close" })
                {
                    MessageButton(member, button + " Button", member.gameObject, "OnClick" + button + "Button");
                }
                member.gameObject.SetActive(false);
                Set(info, "teamMemberManagementDialog", member.GetComponent<TeamMemberManagementDialog>());

                RequestListPanel requests = Child(panel, "Request List", typeof(RequestListPanel)).GetComponent<RequestListPanel>();
                Set(requests, "grid", Child(requests.transform, "Grid", typeof(UIGrid)).GetComponent<UIGrid>());
                Set(requests, "rowPrefab", Resources.Load<RequestListPanel.RequestRow>("UIs/Guild/Request Row"));
                Set(info, "requestListPanel", requests);
                new GameObject("GuildChat", typeof(GuildChatUI));
            };
            Prefab("UIs/Guild/Team Member", () => TeamMemberCard("Team Member"));
            Prefab("UIs/Guild/Team Management Member", () =>
            {
                GameObject card = TeamMemberCard("Team Management Member");
                MessageButton(card.transform, "Manage Button", card, "OnClickManageButton");
                return card;
            });
            Prefab("UIs/Guild/Request Row", () =>
            {
                GameObject row = Widget("Request Row", typeof(RequestListPanel.RequestRow));
                MessageButton(row.transform, "Approve Button", row, "OnClickApproveButton");
                MessageButton(row.transform, "Reject Button", row, "OnClickRejectButton");
                return row;
            });

            // The account transfer: one window per step of TranshipmentUI's flow, opened from the main menu's
            // sub menu (the Main Menu HUD's Transhipment Button).
            Prefab("UIs/TranshipmentUI/TranshipmentUI", () =>
            {
                GameObject ui = Widget("TranshipmentUI", typeof(TranshipmentUI));
                TranshipmentUI flow = ui.GetComponent<TranshipmentUI>();
                Set(flow, "windowFromTitle", TransferWindow("Transhipment From Title", new string[0], new string[0]));
                Set(flow, "windowFromSubMenu", TransferWindow("Transhipment Menu", new string[0], new string[0]));
                Set(flow, "windowSaveTranshipmentPassword", TransferWindow("Save Password", new[] { "Name", "Level", "Code" }, new[] { "Password" }));
                Set(flow, "windowConfirmSaveTranshipmentPassword", TransferWindow("Password Saved", new[] { "Code", "Password" }, new string[0]));
                Set(flow, "windowRestoreAccount", TransferWindow("Restore Account", new string[0], new[] { "Code", "Password" }));
                Set(flow, "windowConfirmRestoreAccount", TransferWindow("Confirm Restore", new[] { "Name", "Level" }, new string[0]));
                return ui;
            });
        }

        /// <summary>A member's card of the team panel. Its panel is the scene's, given when the card is added: the
        /// prefab holds none that runs.</summary>
        static GameObject TeamMemberCard(string name)
        {
            GameObject card = Widget(name, typeof(TeamMember));
            Transform none = Child(card.transform, "teamInformationPanel", typeof(TeamInformationPanel));
            none.gameObject.SetActive(false);
            Set(card.GetComponent<TeamMember>(), "teamInformationPanel", none.GetComponent<TeamInformationPanel>());
            return card;
        }

        /// <summary>A message row of the guild chat, aligned to the right (the player's) or the left.</summary>
        static GameObject ChatRow(string name, ChatMessage.AlignmentType alignment)
        {
            GameObject row = Widget(name, typeof(ChatMessage));
            Set(row.GetComponent<ChatMessage>(), "alignment", alignment);
            return row;
        }

        /// <summary>A window of the account transfer flow: its labels and inputs (in the order the flow fills and
        /// reads them), its failure message (hidden), and the submit, other and cancel buttons.</summary>
        static GameObject TransferWindow(string name, string[] labels, string[] inputs)
        {
            GameObject window = Widget(name, typeof(ModalWindow));
            ModalWindow modal = window.GetComponent<ModalWindow>();
            Set(modal, "textLabels", labels.Select(l => Child(window.transform, l + " Label", typeof(UILabel)).GetComponent<UILabel>()).ToArray());
            Set(modal, "inputs", inputs.Select(i => Child(window.transform, i + " Input", typeof(UIInput)).GetComponent<UIInput>()).ToArray());
            GameObject failed = Child(window.transform, "Failed Label", typeof(UILabel)).gameObject;
            failed.SetActive(false);
            Set(modal, "failedLabels", new[] { failed });
            MessageButton(window.transform, "Submit Button", window, "OnSubmit");
            MessageButton(window.transform, "Other Button", window, "OnOtherClick");
            MessageButton(window.transform, "Cancel Button", window, "OnCancel");
            return window;
        }
    }
}
