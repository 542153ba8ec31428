/*
 * Registers the realtime battle's UI. This covers the main menu's ways into the lobby and the
 * quick battle menu, the lobby and room scenes, the room HUD's panels and chat, the course HUD
 * parts and roulette, and network views on the course's avatar and ball. Most wiring is
 * Engine.SceneValues delegates keyed by component type. Each builds children under the component
 * it is given, sets fields by name and hides the parts the game shows later. RealtimeSlots makes
 * the per-member rows, four by default, named with a space and a number counted from 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eagle.Realtime;
using Eagle.Realtime.Instant;
using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>
        /// Prefab names are appended to these prefixes, and the trailing '/' separates the folder
        /// from the name.
        /// </summary>
        const string RealtimeLobbyUIs = "UIs/RealtimeLobby/";
        const string RealtimeRoomUIs = "UIs/RealtimeRoom/";

        /// <summary>The realtime battle: the main menu's buttons to the lobby and to the quick battle's menu,
        /// the lobby and room scenes with their HUDs, the room chat, the quick battle's menu, and in the
        /// course the battle's HUD parts, the waiwai roulette and the networked avatar and ball. Objects the
        /// code only fills are left to the engine's fill (a placeholder child per field).</summary>
        static partial void FillRealtime()
        {
            // The Golf Play menu also leads to the realtime lobby and opens the quick battle's menu.
            Decorate("UIs/MainMenuHUD/Main Menu HUD", hud =>
            {
                // The menu's buttons sit under the HUD's first child.
                Transform camera = hud.transform.GetChild(0);
                StaticCallButton(camera, "Golf Play Menu/Realtime Battle Button", "Eagle.SceneSelector.LoadRealtimeLobby");
                // No target object is passed for OpenMenu. Instead the button itself gets an
                // InstantRealtimeManager, whose menuPanelPrefab the next delegate sets.
                MessageButton(Path(camera, "Golf Play Menu"), "Quick Battle Button", null, "OpenMenu").gameObject.AddComponent<InstantRealtimeManager>();
            });
            Engine.SceneValues[typeof(InstantRealtimeManager)] = c => Set(c, "menuPanelPrefab", Resources.Load("UIs/InstantRealtimeUI/Instant Realtime Cartoon Menu Panel"));
            Prefab("UIs/InstantRealtimeUI/Instant Realtime Cartoon Menu Panel", () =>
            {
                // All three buttons message the panel itself.
                GameObject panel = Widget("Instant Realtime Cartoon Menu Panel", typeof(InstantRealtimeCartoonMenuPanel));
                MessageButton(panel.transform, "Create Room Button", panel, "OnClickCreateRoom");
                MessageButton(panel.transform, "Join Room Button", panel, "OnClickJoinRoom");
                MessageButton(panel.transform, "Close Button", panel, "OnClickClose");
                return panel;
            });

            // The lobby: the room list, the room creation and the private join; the create panel shows on demand.
            Engine.Scenes["RealtimeLobby"] = () =>
            {
                // The lobby scene is a scene UI plus an object carrying RealtimeLobbyController,
                // whose hudPrefab the delegate below sets.
                SceneUI();
                new GameObject("RealtimeLobby", typeof(RealtimeLobbyController));
            };
            Engine.SceneValues[typeof(RealtimeLobbyController)] = c => Set(c, "hudPrefab", Resources.Load(RealtimeLobbyUIs + "Realtime Lobby HUD"));
            Prefab(RealtimeLobbyUIs + "Realtime Lobby HUD", () =>
            {
                GameObject hud = UIRoot("Realtime Lobby HUD", typeof(RealtimeLobbyHUD));
                MessageButton(hud.transform, "Create Room Menu Button", hud, "OnClickCreateRoomMenu");
                MessageButton(hud.transform, "Random Join Button", hud, "OnClickRandomJoinMenu");
                MessageButton(hud.transform, "Return Button", hud, "OnPressReturnButton");
                return hud;
            });
            // This is a typed load: the field gets the prefab's RoomListItem component.
            Engine.SceneValues[typeof(RealtimeLobbyRoomListPanel)] = c => Set(c, "roomListItemPrefab", Resources.Load<RoomListItem>(RealtimeLobbyUIs + "Room List Item"));
            Prefab(RealtimeLobbyUIs + "Room List Item", () => Widget("Room List Item", typeof(UIButton), typeof(RoomListItem)));
            // The create panel's buttons message the panel itself, and the panel starts inactive.
            Engine.SceneValues[typeof(RealtimeLobbyCreateRoomPanel)] = c =>
            {
                MessageButton(c.transform, "Create Button", c.gameObject, "OnClickCreateRoom");
                MessageButton(c.transform, "Cancel Button", c.gameObject, "OnClickCancel");
                c.gameObject.SetActive(false);
            };
            Engine.SceneValues[typeof(RealtimeLobbyJoinPrivateRoot)] = c =>
            {
                // Builds nameInput and passInput, each with a Label child as the input's label;
                // the root's nameLabel and passLabel fields get those same labels.
                foreach (string field in new[] { "name", "pass" })
                {
                    UIInput input = Child(c.transform, field + "Input", typeof(UIInput)).GetComponent<UIInput>();
                    input.label = Child(input.transform, "Label", typeof(UILabel)).GetComponent<UILabel>();
                    Set(c, field + "Label", input.label);
                }
                MessageButton(c.transform, "Join Button", c.gameObject, "OnClickJoinPrivateRoom");
            };

            // The room: its scene controller, the HUD (member cards, podiums, start button, hole sets,
            // result panels) and the room chat with its balloons over the four slots.
            Engine.Scenes["RealtimeRoom"] = () =>
            {
                GameObject camera = SceneUI();
                new GameObject("RealtimeRoom", typeof(RealtimeRoomController));
                // The chat lives under the scene camera, with its network view, chat logic and
                // chat UI on one object tagged RealtimeChat.
                Child(camera.transform, "Realtime Chat", typeof(PhotonView), typeof(RealtimeChat), typeof(RealtimeChatUI)).gameObject.tag = "RealtimeChat";
            };
            Engine.SceneValues[typeof(RealtimeRoomController)] = c => Set(c, "hudPrefab", Resources.Load(RealtimeRoomUIs + "Realtime Room HUD"));
            Prefab(RealtimeRoomUIs + "Realtime Room HUD", () => UIRoot("Realtime Room HUD", typeof(RealtimeRoomHUD)));
            Engine.SceneValues[typeof(RealtimeRoomHUD)] = c =>
            {
                // The start button begins inactive. The six listed objects are plain children
                // named as their fields and set inactive, and the screen cover is a UIButton that
                // also starts inactive. The rank and reward waits are both 1 s.
                Set(c, "avatarListPrefab", Resources.Load(RealtimeRoomUIs + "Realtime Room Avatar List"));
                GameObject start = MessageButton(c.transform, "Start Button", c.gameObject, "OnClickStart").gameObject;
                MessageButton(c.transform, "Leave Button", c.gameObject, "OnClickLeave");
                MessageButton(c.transform, "Hole Set Button", c.gameObject, "OnClickHolesetSelect");
                Set(c, "waitForShowRank", 1f);
                Set(c, "waitForShowReward", 1f);
                start.SetActive(false);
                Set(c, "startButton", start);
                foreach (string hidden in new[] { "startButtonDisable", "startAnimationPanel", "onceMorePanel", "blackPanel", "holeSelectBalloon", "numberObj" })
                {
                    GameObject go = Child(c.transform, hidden).gameObject;
                    go.SetActive(false);
                    Set(c, hidden, go);
                }
                Transform cover = Child(c.transform, "screenCover", typeof(UIButton));
                cover.gameObject.SetActive(false);
                Set(c, "screenCover", cover.GetComponent<UIButton>());
            };
            // Four cards, Card 1 to Card 4, one per member slot.
            Engine.SceneValues[typeof(RealtimeRoomMemberCardRoot)] = c => Set(c, "cardList", RealtimeSlots<RealtimeRoomMemberCard>(c, "Card"));
            Engine.SceneValues[typeof(RealtimeRoomMemberCard)] = c =>
            {
                // The kick and profile buttons message the detail window, which starts hidden, as
                // does the tagMe marker.
                Transform detail = Child(c.transform, "detailWindow", typeof(DetailWindow));
                MessageButton(detail, "Kick Button", detail.gameObject, "OnClickKickButton");
                MessageButton(detail, "Profile Button", detail.gameObject, "OnClickProfileButton");
                detail.gameObject.SetActive(false);
                Set(c, "detailWindow", detail.GetComponent<DetailWindow>());
                GameObject me = Child(c.transform, "tagMe").gameObject;
                me.SetActive(false);
                Set(c, "tagMe", me);
            };
            // The root holds four rewards, Reward 1 to Reward 4, and starts hidden.
            Engine.SceneValues[typeof(RealtimeRewardRoot)] = c =>
            {
                Set(c, "rewardList", RealtimeSlots<RealtimeReward>(c, "Reward"));
                c.gameObject.SetActive(false);
                // Shown, the rewards stand 3 s and fade out; the fade's end tells the room's HUD, after which a touch on its cover goes on.
                TweenAlpha fade = c.gameObject.AddComponent<TweenAlpha>();
                // With these numbers, the fade begins 3 s after the tween starts and ends at 3.5
                // s. The HUD is looked up on the reward root's direct parent when this delegate
                // runs, so the root must sit right under the object carrying RealtimeRoomHUD.
                fade.from = 1f;
                fade.to = 0f;
                fade.delay = 3f;
                fade.duration = 0.5f;
                fade.onFinished.Add(new EventDelegate(c.transform.parent.GetComponent<RealtimeRoomHUD>(), "OnFinishRewardTweens"));
            };
            // Each member's rewards: three slots of an icon on its background, the amount and a stamp mark.
            Engine.SceneValues[typeof(RealtimeReward)] = c => Set(c, "rewardList", Enumerable.Range(0, 3).Select(i =>
            {
                // Slots are named Slot 0 to Slot 2, counted from 0 unlike RealtimeSlots, and each
                // info object holds the four widgets of its slot.
                Transform slot = Child(c.transform, "Slot " + i);
                RealtimeReward.RealtimeRewardInfo info = new RealtimeReward.RealtimeRewardInfo();
                info.iconBg = Child(slot, "Icon Background", typeof(UISprite)).GetComponent<UISprite>();
                info.itemIcon = Child(slot, "Icon", typeof(UITexture)).GetComponent<UITexture>();
                info.quantityLabel = Child(slot, "Quantity", typeof(UILabel)).GetComponent<UILabel>();
                info.stampBg = Child(slot, "Stamp Background", typeof(UISprite)).GetComponent<UISprite>();
                return info;
            }).ToList());
            // Four rank rows, Rank 1 to Rank 4; the root starts hidden.
            Engine.SceneValues[typeof(RealtimeResultRankRoot)] = c =>
            {
                Set(c, "rankList", RealtimeSlots<RealtimeResultRank>(c, "Rank"));
                c.gameObject.SetActive(false);
            };
            Engine.SceneValues[typeof(HoleSelectPanel)] = c =>
            {
                // The panel's typed prefab field gets the HoleSelectButton component, and the
                // panel starts hidden.
                Set(c, "holeSelectButtonPrefab", Resources.Load<HoleSelectButton>(RealtimeRoomUIs + "Hole Select Button"));
                c.gameObject.SetActive(false);
            };
            // A hole set's button: clickable once the master's UI enables it; three difficulty marks and
            // three holes (name and par), shown as the set has them.
            Prefab(RealtimeRoomUIs + "Hole Select Button", () => Widget("Hole Select Button", typeof(HoleSelectButton)));
            Engine.SceneValues[typeof(HoleSelectButton)] = c =>
            {
                // The button starts disabled. Difficulty 1 to 3 are plain transforms handed over
                // as GameObjects, and Hole 1 to 3 carry RealtimeHoleInfomation. The loop then
                // hides every child but holesetButton, which it can do only after those children
                // exist.
                UIButton button = Child(c.transform, "holesetButton", typeof(UIButton)).GetComponent<UIButton>();
                button.enabled = false;
                Set(c, "holesetButton", button);
                Set(c, "difficulties", RealtimeSlots<Transform>(c, "Difficulty", 3).Select(t => t.gameObject).ToList());
                Set(c, "holeInfoList", RealtimeSlots<RealtimeHoleInfomation>(c, "Hole", 3));
                foreach (Transform hidden in c.transform.Cast<Transform>().Where(t => t.name != "holesetButton"))
                {
                    hidden.gameObject.SetActive(false);
                }
            };
            Prefab(RealtimeRoomUIs + "Realtime Room Avatar List", () => new GameObject("Realtime Room Avatar List", typeof(RealtimeRoomAvatarList)));
            Engine.SceneValues[typeof(RealtimeRoomAvatarList)] = c =>
            {
                // Locator 1 to Locator 4 place the avatars, and rankPrefabs lists Podium 1 to
                // Podium 4 in rank order, each cast to GameObject.
                Set(c, "avatarPrefab", Resources.Load(RealtimeRoomUIs + "Realtime Room Avatar"));
                Set(c, "avatarLocator", RealtimeSlots<Transform>(c, "Locator"));
                Set(c, "rankPrefabs", Enumerable.Range(1, 4).Select(i => (GameObject)Resources.Load(RealtimeRoomUIs + "Podium " + i)).ToList());
            };
            for (int rank = 1; rank <= 4; rank++)
            {
                // name is declared inside the loop so that each builder captures its own value;
                // with a variable shared across iterations, every builder would see the final
                // value.
                string name = "Podium " + rank;
                Prefab(RealtimeRoomUIs + name, () => new GameObject(name, typeof(Podium)));
            }
            Prefab(RealtimeRoomUIs + "Realtime Room Avatar", () =>
            {
                GameObject avatar = new GameObject("Realtime Room Avatar");
                Child(avatar.transform, "model", typeof(AvatarModel), typeof(AvatarAnimation));
                return avatar;
            });

            RealtimeCourseHud();
            GimmickRouletteHud();
            // A member's avatar and ball are networked objects: their changes reach the other members through their views.
            foreach (string networked in new[] { "GolfCourseObjects/Avatar", "GolfCourseObjects/GolfBall" })
            {
                Decorate(networked, go =>
                {
                    go.AddComponent<PhotonView>();
                });
            }

            // The room chat: the chat button opens the submit panel (stamps first; the switching button
            // turns it to text, whose input submits), the log button the log; four balloons and the
            // system line's template.
            Engine.SceneValues[typeof(RealtimeChatUI)] = c =>
            {
                Transform chat = c.transform;
                Set(c, "ChatNameColorList", new List<Color> { Color.red, Color.green, Color.yellow, Color.gray, Color.white });
                // Balloon 1 to Balloon 4 are the members' balloons, each a ChatBalloon.
                Set(c, "chatBalloonList", RealtimeSlots<ChatBalloon>(c, "Balloon"));
                MessageButton(chat, "Chat Button", c.gameObject, "OnChatButtonClick");
                Set(c, "logButton", MessageButton(chat, "Log Button", c.gameObject, "OnLogClick").gameObject);
                Transform submit = Child(chat, "Chat Submit Panel", typeof(TweenPosition));
                submit.gameObject.SetActive(false);
                Set(c, "chatSubmitPanel", submit.gameObject);
                Set(c, "switchingButton", MessageButton(submit, "Switching Button", c.gameObject, "OnSwitchingButton").gameObject);
                Transform text = Child(submit, "Text Submit Panel");
                text.gameObject.SetActive(false);
                Set(c, "textSubmitPanel", text.gameObject);
                // Both the input's onSubmit list and the Submit Button end in OnSubmitClick on the
                // chat UI. The input sits under Chat Submit Panel/Text Submit Panel, and both
                // panels start inactive.
                UIInput input = Child(text, "Chat Input", typeof(UIInput)).GetComponent<UIInput>();
                input.onSubmit.Add(new EventDelegate((MonoBehaviour)c, "OnSubmitClick"));
                Set(c, "chatInputField", input);
                MessageButton(text, "Submit Button", c.gameObject, "OnSubmitClick");
                Set(c, "stampSubmitPanel", Child(submit, "Stamp Submit Panel", typeof(StampSubmitPanel)).GetComponent<StampSubmitPanel>());
                // The log panel starts hidden; its Scroll View holds the Log label that chatLog
                // names.
                Transform log = Child(chat, "Chat Log Panel");
                log.gameObject.SetActive(false);
                Set(c, "chatlogPanel", log.gameObject);
                Transform scroll = Child(log, "Scroll View", typeof(UIScrollView));
                Set(c, "logScrollView", scroll.GetComponent<UIScrollView>());
                Set(c, "chatLog", Child(scroll, "Log", typeof(UILabel)).GetComponent<UILabel>());
                Set(c, "toggleButton", Child(chat, "Toggle Button", typeof(BoxCollider), typeof(UIWidget)).gameObject);
                // The height tween's end calls OnToggleTweenFinished. The toggle button is a bare
                // collider and widget, and the fio message starts hidden.
                TweenHeight height = Child(chat, "tweenHeight", typeof(TweenHeight)).GetComponent<TweenHeight>();
                height.onFinished.Add(new EventDelegate((MonoBehaviour)c, "OnToggleTweenFinished"));
                Set(c, "tweenHeight", height);
                Transform fio = Child(chat, "fioMessage", typeof(FioMessage));
                fio.gameObject.SetActive(false);
                Set(c, "fioMessage", fio.GetComponent<FioMessage>());
            };
            // This is a typed load, as with the room list: the field gets the card's
            // StampSubmitCard.
            Engine.SceneValues[typeof(StampSubmitPanel)] = c => Set(c, "stampSubmitCardPrefab", Resources.Load<StampSubmitCard>(RealtimeRoomUIs + "Stamp Submit Card"));
            Prefab(RealtimeRoomUIs + "Stamp Submit Card", () => Widget("Stamp Submit Card", typeof(StampSubmitCard)));
            // A member's balloons: a text balloon, and a stamp balloon above and one below; each slides in.
            Engine.SceneValues[typeof(ChatBalloon)] = c =>
            {
                // Field names follow the children's names, except the lower stamp balloon's
                // texture, whose field is stampBalloonDowntexture. Every balloon starts hidden.
                Transform text = Child(c.transform, "textBalloon", typeof(UISprite), typeof(TweenPosition));
                Set(c, "textBalloon", text.gameObject);
                Set(c, "textBalloonLabel", Child(text, "Label", typeof(UILabel)).GetComponent<UILabel>());
                foreach (string stamp in new[] { "stampBalloon", "stampBalloonDown" })
                {
                    Transform balloon = Child(c.transform, stamp, typeof(TweenPosition));
                    Set(c, stamp, balloon.gameObject);
                    Set(c, stamp == "stampBalloon" ? "stampBalloonTexture" : "stampBalloonDowntexture", Child(balloon, "Texture", typeof(UITexture)).GetComponent<UITexture>());
                    balloon.gameObject.SetActive(false);
                }
                text.gameObject.SetActive(false);
            };
        }

        /// <summary>The course HUD's parts of a realtime battle: the wait/go/countdown menu, the members'
        /// cards and name pins, their balls on the mini map, the hole's number and par, and the rows of the
        /// hole result table.</summary>
        static void RealtimeCourseHud()
        {
            // The start info's Title child carries HoleSetStartTitle, and the member cards and
            // name pins come as four slots each.
            HudPart("Hole Set Start Info UI/Realtime Battle Hole Set Start Info UI").Add(part => Child(part, "Title", typeof(HoleSetStartTitle)));
            HudPart("Realtime Menu UI", typeof(RealtimeMenuUI));
            HudPart("Realtime/RealtimePlayingMemberCardRoot", typeof(RealtimePlayingMemberCardRoot));
            Engine.SceneValues[typeof(RealtimePlayingMemberCardRoot)] = c => Set(c, "cardList", RealtimeSlots<RealtimePlayingMemberCard>(c, "Card"));
            HudPart("Realtime/MemberNameUI", typeof(MemberNameUI));
            Engine.SceneValues[typeof(MemberNameUI)] = c => Set(c, "pinList", RealtimeSlots<MemberNamePin>(c, "Pin"));
            Prefab(HudPath + "2DParts/Realtime/Mini Map Ball", () => Widget("Mini Map Ball", typeof(UISprite), typeof(RealtimeHoleMiniMapBall)));
            // Each HoleMiniMap gets the ball prefab registered on the line before as its
            // realtimeBallPrefab.
            Engine.SceneValues[typeof(HoleMiniMap)] = c => Set(c, "realtimeBallPrefab", Resources.Load(HudPath + "2DParts/Realtime/Mini Map Ball"));
            HudPart("Realtime/RealtimeHoleSetInfoRoot", typeof(RealtimeHoleInfoLabel));
            // The three result rows have four slots each: names, then score icons with PP labels,
            // then score totals with PP totals, where the totals reuse the Score and PP child
            // names as labels.
            HudPart("Realtime/1 - Hole Result Name", typeof(RealtimeHoleResultName));
            Engine.SceneValues[typeof(RealtimeHoleResultName)] = c => Set(c, "playerNameLabels", RealtimeSlots<UILabel>(c, "Name"));
            HudPart("Realtime/2 - Hole Result", typeof(RealtimeHoleResult));
            Engine.SceneValues[typeof(RealtimeHoleResult)] = c =>
            {
                Set(c, "playerScoreIcons", RealtimeSlots<UISprite>(c, "Score"));
                Set(c, "playerPPs", RealtimeSlots<UILabel>(c, "PP"));
            };
            HudPart("Realtime/3 - Hole Result Totalscore", typeof(RealtimeHoleResultTotalscore));
            Engine.SceneValues[typeof(RealtimeHoleResultTotalscore)] = c =>
            {
                Set(c, "playerScoreTotals", RealtimeSlots<UILabel>(c, "Score"));
                Set(c, "playerPPTotals", RealtimeSlots<UILabel>(c, "PP"));
            };
        }

        /// <summary>The waiwai roulette: two reels (the gimmick and its target) that roll to the drawn ones, then
        /// the gimmick's description, which the player taps away.</summary>
        static void GimmickRouletteHud()
        {
            HudPart("Waiwai/GimmickRoulette", typeof(GimmickRoulette));
            Engine.SceneValues[typeof(GimmickRoulette)] = c =>
            {
                // The description's Close button messages the roulette, and both the description
                // and the roulette start inactive.
                Transform description = Child(c.transform, "descriptionObject");
                MessageButton(description, "Close Button", c.gameObject, "Close");
                description.gameObject.SetActive(false);
                Set(c, "descriptionObject", description.gameObject);
                c.gameObject.SetActive(false);
            };
            // The debug HUD's gimmick picker: one item (a button with the name) per gimmick of the lottery.
            Prefab(DebugHudPath + "2DParts/Gimmick Debug Item", () => Widget("Gimmick Debug Item", typeof(GimmickDebugItem)));
            Engine.SceneValues[typeof(GimmickDebugScrollView)] = c => Set(c, "itemObj", Resources.Load(DebugHudPath + "2DParts/Gimmick Debug Item"));
            Prefab(HudPath + "2DParts/Waiwai/Slot Drum Item", () => Widget("Slot Drum Item", typeof(SlotDrumItem)));
            Engine.SceneValues[typeof(SlotDrum)] = c =>
            {
                // Every SlotDrum gets the drum item prefab and fixed values: a 2 s duration, a
                // target index of 4 and an item height of 40.
                Set(c, "slotDrumItemPrefab", Resources.Load(HudPath + "2DParts/Waiwai/Slot Drum Item"));
                Set(c, "duration", 2f);
                Set(c, "targetIndex", 4);
                Set(c, "drumItemHeight", 40f);
            };
        }

        /// <summary>The slots of a panel (by default one per member): children "name 1", "name 2" ... carrying T.</summary>
        static List<T> RealtimeSlots<T>(Component panel, string name, int count = 4) where T : Component
        {
            // A Transform needs no added component, since every object has one and
            // GetComponent<Transform> returns it; any other T is put on each slot. Example:
            // RealtimeSlots<ChatBalloon>(c, "Balloon") gives Balloon 1 to Balloon 4, each carrying
            // ChatBalloon, in that order. A count of 3 gives three slots.
            Type[] components = typeof(T) == typeof(Transform) ? new Type[0] : new[] { typeof(T) };
            return Enumerable.Range(1, count).Select(i => Child(panel.transform, name + " " + i, components).GetComponent<T>()).ToList();
        }
    }
}
