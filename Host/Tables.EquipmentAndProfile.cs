/*
 * Registers how the enchant (composition) screen, the profile HUD with its cards and ranking
 * chart, and the stamp slots HUD are built, and adds the main menu buttons that open them. Scene
 * builders go into Engine.Scenes and run when their scene loads. Prefab builders are registered
 * under the paths that later Resources.Load calls name. Engine.SceneValues holds, for each
 * component type, a delegate that sets that component's fields. Wiring goes through Set with field
 * names as strings, so each string must equal the game class's field name, and a lookup such as
 * transform.Find must come after the call that created its target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;
using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>The composition (enchant) screen, the profile with its detail panels and the ranking chart,
        /// the stamp slots screen, and the main menu's buttons to them.</summary>
        static partial void FillEquipmentAndProfile()
        {
            // The menu HUD's buttons sit under its first child, its camera. StaticCallButton names
            // each static scene loader by its full name, while the mini profile's button messages
            // the HUD, whose miniProfileWindow field holds that window.
            Decorate("UIs/MainMenuHUD/Main Menu HUD", hud =>
            {
                Transform camera = hud.transform.GetChild(0);
                StaticCallButton(camera, "Property Menu/Composition Button", "Eagle.SceneSelector.LoadComposition");
                StaticCallButton(camera, "Property Menu/Stamp Button", "Eagle.SceneSelector.LoadStampEquip");
                Transform window = Child(camera, "Mini Profile Window");
                Set(hud.GetComponent<MainMenuHUD>(), "miniProfileWindow", window.gameObject);
                MessageButton(window, "Profile Button", hud, "OnClickMiniProfile");
            });

            FillComposition();
            FillProfile();
            FillStampEquip();
        }

        static void FillComposition()
        {
            // This builder runs only when the scene loads; by then FillComposition has also
            // registered the item card page prefab that the table's Resources.Load names.
            Engine.Scenes["Composition"] = () =>
            {
                GameObject hud = Child(SceneUI().transform, "Composition").gameObject;
                MessageButton(hud.transform, "Back Button", hud, "OnPressReturnButton");

                Transform select = Child(hud.transform, "Select Item Root", typeof(EnchantSelectItemRoot));
                // The filter and sort buttons list the values of FilterType and SortType; a choice
                // is reachable by a path such as Composition/Select Item Root/Filter Button/Item
                // List/VALUE.
                Set(select.GetComponent<EnchantSelectItemRoot>(), "itemFilterButton", ChoiceButton<ItemFilterButton, CharacterItemInfo.FilterType>(select, "Filter Button"));
                Set(select.GetComponent<EnchantSelectItemRoot>(), "itemSortButton", ChoiceButton<ItemSortButton, CharacterItemInfo.SortType>(select, "Sort Button"));
                Transform table = Child(select, "Item Card Table", typeof(Composition2ItemCardTable));
                Set(select.GetComponent<EnchantSelectItemRoot>(), "itemCardTable", table.GetComponent<Composition2ItemCardTable>());
                Set(table.GetComponent<Composition2ItemCardTable>(), "itemCardRootPrefab", Resources.Load("UIs/Composition/Item Card Page"));

                // The parameter panel gets no wiring of its own; only the controller below holds
                // it.
                Transform parameter = Child(hud.transform, "Parameter Panel", typeof(EnchantParameterPanel));

                Transform confirmation = Child(hud.transform, "Confirmation", typeof(EnchantCombinedConfirmationRoot));
                // A tap on the combined button sends OnClickCombined to the hud object, which
                // receives Composition2HUD further down; the confirmation root keeps the button's
                // GameObject.
                Set(confirmation.GetComponent<EnchantCombinedConfirmationRoot>(), "combinedButton", MessageButton(confirmation, "Combined Button", hud, "OnClickCombined").gameObject);

                // The effect's radial animator plays its clip when the effect shows (Skip moves it to the skip
                // point): the jingle, the random icon and digits, their stops, the skip point
                // (CompositionEnchant.AnimationSkipFrameTime) and the end, over 13 s.
                Transform effect = Child(hud.transform, "Enchant Animation", typeof(Animation), typeof(Animator), typeof(EnchantAnimationEventReciever), typeof(EnchantAnimation));
                Set(effect.GetComponent<EnchantAnimation>(), "animationEventReciever", effect.GetComponent<EnchantAnimationEventReciever>());
                Set(effect.GetComponent<EnchantAnimation>(), "enchantRadialAnimator", effect.GetComponent<Animator>());
                AnimationClip clip = new AnimationClip { name = "Compositionradial", length = 13f };
                // Each pair is a time in seconds and the name of the method its event calls. Names
                // are matched as written, OnStartRandomAnimaiton included, and the last event
                // falls at the clip's 13 s length.
                foreach (Tuple<float, string> e in new[] { Tuple.Create(0f, "PlayEnchantStartJingle"), Tuple.Create(1f, "OnStartRandomAnimaiton"), Tuple.Create(4f, "OnStopNumberTextAnimation"), Tuple.Create(4.5f, "OnStopIconAnimation"), Tuple.Create(6.5f, "OnSkipPoint"), Tuple.Create(7f, "PlayEnchantFinishJingle"), Tuple.Create(13f, "OnFinishAnimation") })
                {
                    clip.AddEvent(new AnimationEvent { time = e.Item1, functionName = e.Item2 });
                }
                // The Animator's states are just this one clip, set through its m_States field.
                Set(effect.GetComponent<Animator>(), "m_States", new[] { clip });
                // Skip is messaged to the effect object itself, not to the screen's hud.
                MessageButton(effect, "Skip Button", effect.gameObject, "Skip");

                // The screen's controller comes last, so that the panels have started when its first call answers.
                Composition2HUD controller = hud.AddComponent<Composition2HUD>();
                // The controller gets the same component instances the panels were built with
                // above.
                Set(controller, "selectItemRoot", select.GetComponent<EnchantSelectItemRoot>());
                Set(controller, "parameterPanel", parameter.GetComponent<EnchantParameterPanel>());
                Set(controller, "confirmationRoot", confirmation.GetComponent<EnchantCombinedConfirmationRoot>());
                Set(controller, "enchantAnimation", effect.GetComponent<EnchantAnimation>());
            };
            Prefab("UIs/Composition/Item Card Page", () =>
            {
                // Each page holds ten cards, Card 1 to Card 10, each a SelectableItemCard.
                GameObject page = Widget("Item Card Page");
                for (int i = 1; i <= 10; i++) Child(page.transform, "Card " + i, typeof(SelectableItemCard));
                return page;
            });
        }

        /// <summary>A choice button of the item list: its list holds one choice per value, named as the value,
        /// whose tap sends OnSelectItem to the button.</summary>
        static T ChoiceButton<T, TValue>(Transform parent, string name) where T : ItemChoiceButton<TValue> where TValue : struct
        {
            // Example: Filter Button gets an Item List child, and under it one child per
            // FilterType value, named and labelled with that value, in Enum.GetValues order.
            // Clicking one sends OnSelectItem to Filter Button. TValue must be an enum, since
            // Enum.GetValues throws for other types.
            Transform button = Child(parent, name, typeof(UIButton), typeof(T));
            Transform list = Child(button, "Item List");
            Set(button.GetComponent<T>(), "itemList", list.gameObject);
            foreach (TValue value in Enum.GetValues(typeof(TValue)))
            {
                Transform choice = MessageButton(list, value.ToString(), button.gameObject, "OnSelectItem");
                choice.gameObject.AddComponent<UILabel>().text = value.ToString();
            }
            return button.GetComponent<T>();
        }

        static void FillProfile()
        {
            // The prefab is registered under ProfileHUDManager.prefabPath. The close and back
            // buttons send the same OnPressReturnButton. The back button starts hidden, and
            // transform.Find can reach it only because MessageButton created it on the line
            // before.
            Prefab(ProfileHUDManager.prefabPath, () =>
            {
                GameObject hud = Widget("Profile HUD", typeof(ProfileHUD));
                ProfileHUD profile = hud.GetComponent<ProfileHUD>();
                Set(profile, "closeButton", MessageButton(hud.transform, "Close Button", hud, "OnPressReturnButton").gameObject);
                Set(profile, "backButton", MessageButton(hud.transform, "Back Button", hud, "OnPressReturnButton").gameObject);
                profile.transform.Find("Back Button").gameObject.SetActive(false);

                // The top panel holds a plain Class child, apart from Class Button below, and an
                // Avatar child whose AvatarModel becomes avatarModel. teamButton is given the
                // button's GameObject, while eventButton is given its UIButton.
                Transform top = Child(hud.transform, "Top Panel", typeof(ProfileTopPanel));
                Set(profile, "topPanel", top.GetComponent<ProfileTopPanel>());
                Child(top, "Class");
                Set(top.GetComponent<ProfileTopPanel>(), "avatarModel", Child(top, "Avatar", typeof(AvatarModel), typeof(AvatarAnimation)).GetComponent<AvatarModel>());
                Set(profile, "teamButton", MessageButton(top, "Team Button", hud, "OnClickTeamDetail").gameObject);
                Set(profile, "eventButton", MessageButton(top, "Event Button", hud, "OnClickEventDetail").GetComponent<UIButton>());
                // Button names and messages follow the detail, so Medal Button sends
                // OnClickMedalDetail to the HUD.
                foreach (string detail in new[] { "Equipment", "Class", "Medal", "Trophy", "Stamp" })
                {
                    MessageButton(top, detail + " Button", hud, "OnClick" + detail + "Detail");
                }

                Transform equipment = DetailPanel(profile, "equipmentPanel", typeof(ProfileEquipmentPanel));
                Set(equipment.GetComponent<ProfileEquipmentPanel>(), "mainEquip", MainEquip(equipment));
                Transform parameter = Child(equipment, "Main Parameter", typeof(ProfileMainParameter));
                Set(equipment.GetComponent<ProfileEquipmentPanel>(), "mainParameter", parameter.GetComponent<ProfileMainParameter>());
                // A field name is the stat lowercased plus Label, so Power sets powerLabel from
                // Power Label, while Total Para sets totalLabel from Title Root/Total Para Label.
                // Each field takes the label's NumberAnimation.
                foreach (string stat in new[] { "Power", "Control", "Stability", "Skill", "Spin", "Total Para" })
                {
                    Transform label = Path(parameter, (stat == "Total Para" ? "Title Root/" : "") + stat + " Label", typeof(UILabel), typeof(NumberAnimation));
                    Set(parameter.GetComponent<ProfileMainParameter>(), stat == "Total Para" ? "totalLabel" : stat.ToLowerInvariant() + "Label", label.GetComponent<NumberAnimation>());
                }
                DetailPanel(profile, "medalPanel", typeof(ProfileMedalPanel));
                DetailPanel(profile, "trophyPanel", typeof(ProfileTrophyPanel));
                DetailPanel(profile, "classPanel", typeof(ProfileClassPanel));
                DetailPanel(profile, "eventPanel", typeof(ProfileEventPanel));
                DetailPanel(profile, "stampPanel", typeof(ProfileStampPanel));
                return hud;
            });
            // Each ProfileStampGrid gets this card as its profileStampCardPrefab.
            Prefab("UIs/ProfileHUD/Profile Stamp Card", () => Widget("Profile Stamp Card", typeof(ProfileStampCard)));
            Engine.SceneValues[typeof(ProfileStampGrid)] = c => Set(c, "profileStampCardPrefab", Resources.Load("UIs/ProfileHUD/Profile Stamp Card"));

            // A course's medal card: the medals and the hole-in-one mark of its nine normal and nine hard holes.
            Prefab("UIs/ProfileHUD/Profile Medal HoleSet Card", () =>
            {
                // The card holds eighteen holes in array order: Hole 1 to Hole 9 as NORMAL, then
                // Hard Hole 1 to Hard Hole 9 as HARD. Each has its number and category set
                // directly and four sprite children, three medal marks and the hole-in-one mark.
                GameObject card = Widget("Profile Medal HoleSet Card", typeof(ProfileMedalCard));
                List<ProfileMedalHole> holes = new List<ProfileMedalHole>();
                foreach (HOLE_CATEGORY category in new[] { HOLE_CATEGORY.NORMAL, HOLE_CATEGORY.HARD })
                {
                    for (int number = 1; number <= 9; number++)
                    {
                        Transform hole = Child(card.transform, (category == HOLE_CATEGORY.HARD ? "Hard Hole " : "Hole ") + number, typeof(ProfileMedalHole));
                        foreach (string mark in new[] { "Medal Normal00", "Medal Normal01", "Medal Normal02", "Hole In One" }) Child(hole, mark, typeof(UISprite));
                        ProfileMedalHole medalHole = hole.GetComponent<ProfileMedalHole>();
                        medalHole.holeNum = number;
                        medalHole.holeCategory = category;
                        holes.Add(medalHole);
                    }
                }
                Set(card.GetComponent<ProfileMedalCard>(), "profileMedalHoles", holes.ToArray());
                return card;
            });
            // Twenty trial stages a card: their numbers, and up to three trophies on each.
            Prefab("UIs/ProfileHUD/Profile Trophy HoleSet Card", () =>
            {
                GameObject card = Widget("Profile Trophy HoleSet Card", typeof(ProfileTrophyCard));
                Transform numbers = Child(card.transform, "Hole Number");
                Transform grid = Child(card.transform, "Hole Grid");
                // Names are zero-padded to two digits, Number 01 to Number 20 and Hole 01 to Hole
                // 20. Each hole has Trophy1 to Trophy3 and, under its BG child, Trophy BG1 to
                // Trophy BG3.
                for (int i = 1; i <= 20; i++)
                {
                    Child(numbers, string.Format("Number {0:D2}", i), typeof(UILabel));
                    Transform hole = Child(grid, string.Format("Hole {0:D2}", i));
                    Transform background = Child(hole, "BG");
                    for (int t = 1; t <= 3; t++)
                    {
                        Child(hole, "Trophy" + t, typeof(UISprite));
                        Child(background, "Trophy BG" + t, typeof(UISprite));
                    }
                }
                return card;
            });

            // The class chart: the week and period views of the ranking history, seven dates each.
            Prefab("UIs/RankingTransitionHUD/Ranking Transition HUD", () =>
            {
                GameObject hud = Widget("Ranking Transition HUD", typeof(RankingTransitionHUD));
                Transform toggle = Child(hud.transform, "Ranking Switch", typeof(ToggleSwitch));
                // Week sends OnNormalClick and Period sends OnToggleClick to the switch itself.
                // Their sprites are added afterwards through Find, which needs the buttons to
                // exist already. The chart gets Date 1 to Date 7 as its horizontal labels, in that
                // order.
                Set(toggle.GetComponent<ToggleSwitch>(), "normal", MessageButton(toggle, "Week", toggle.gameObject, "OnNormalClick").gameObject);
                Set(toggle.GetComponent<ToggleSwitch>(), "toggle", MessageButton(toggle, "Period", toggle.gameObject, "OnToggleClick").gameObject);
                toggle.Find("Week").gameObject.AddComponent<UISprite>();
                toggle.Find("Period").gameObject.AddComponent<UISprite>();
                Set(hud.GetComponent<RankingTransitionHUD>(), "rankingSwitchRoot", toggle.GetComponent<ToggleSwitch>());
                Transform chart = Child(hud.transform, "Line Chart", typeof(LineChart));
                Set(hud.GetComponent<RankingTransitionHUD>(), "lineChart", chart.GetComponent<LineChart>());
                Set(chart.GetComponent<LineChart>(), "horizontalLabelList", Enumerable.Range(1, 7).Select(i => Child(chart, "Date " + i, typeof(UILabel)).GetComponent<UILabel>()).ToList());
                Set(hud.GetComponent<RankingTransitionHUD>(), "backButton", MessageButton(hud.transform, "Back Button", hud, "OnClickCloseButton").gameObject);
                return hud;
            });
            Prefab("UIs/RankingTransitionHUD/Chart Dot", () =>
            {
                GameObject dot = Widget("Chart Dot", typeof(UISprite));
                Child(dot.transform, "Label", typeof(UILabel));
                return dot;
            });
            Prefab("UIs/RankingTransitionHUD/Chart Line", () => Widget("Chart Line", typeof(UISprite)));
            // Every LineChart draws with the dot and line prefabs registered just above.
            Engine.SceneValues[typeof(LineChart)] = c =>
            {
                Set(c, "dotPrefab", Resources.Load("UIs/RankingTransitionHUD/Chart Dot"));
                Set(c, "linePrefab", Resources.Load("UIs/RankingTransitionHUD/Chart Line"));
            };
        }

        /// <summary>A detail panel of the profile, hidden until its button shows it.</summary>
        static Transform DetailPanel(ProfileHUD profile, string field, Type type)
        {
            // The field string doubles as the child's name, so stampPanel is both the field that
            // is set and the path part that reaches that panel.
            Transform panel = Child(profile.transform, field, type);
            Set(profile, field, panel.GetComponent(type));
            panel.gameObject.SetActive(false);
            return panel;
        }

        /// <summary>The worn items' block: per slot its name, cost and rarity, and (but for the club and the
        /// accessory) its skill's icon, name and level; the fields name the same widgets that Awake finds.</summary>
        static ProfileMainEquip MainEquip(Transform parent)
        {
            ProfileMainEquip equip = Child(parent, "Main Equip", typeof(ProfileMainEquip)).GetComponent<ProfileMainEquip>();
            // For each slot, the widgets sit under "SLOT Root/" and the fields start with the slot
            // name lowercased, except Sheos, whose fields start with shoes. Example: Tops sets
            // topsIconRareSpr from Tops Root/Tops RareLv and topsIconSpr from Tops Root/Tops Skill
            // Root/Tops Icon Texture. Club and Acce1 stop after the three item widgets.
            foreach (string slot in new[] { "Tops", "Legs", "Sheos", "Head", "Glove", "Club", "Acce1" })
            {
                string field = slot == "Sheos" ? "shoes" : slot.ToLowerInvariant();
                string root = slot + " Root/";
                Set(equip, field + "IconRareSpr", Path(equip.transform, root + slot + " RareLv", typeof(UISprite)).GetComponent<UISprite>());
                Set(equip, field + "EquipLabel", Path(equip.transform, root + slot + " Equip Label", typeof(UILabel)).GetComponent<UILabel>());
                Set(equip, field + "CostLabel", Path(equip.transform, root + slot + " Cost Label", typeof(UILabel)).GetComponent<UILabel>());
                if (slot == "Club" || slot == "Acce1") continue;
                string skill = root + slot + " Skill Root/" + slot;
                Set(equip, field + "IconSpr", Path(equip.transform, skill + " Icon Texture", typeof(UISprite)).GetComponent<UISprite>());
                Set(equip, field + "SkillLvLabel", Path(equip.transform, skill + " Skill Lv Label", typeof(UILabel)).GetComponent<UILabel>());
                Set(equip, field + "LvSpr", Path(equip.transform, skill + " Lv", typeof(UISprite)).GetComponent<UISprite>());
                Set(equip, field + "SkillLabel", Path(equip.transform, skill + " Skill Label", typeof(UILabel)).GetComponent<UILabel>());
            }
            return equip;
        }

        static void FillStampEquip()
        {
            Prefab("UIs/StampEquipHUD/StampEquipHUD", () =>
            {
                // The HUD takes its camera2D from the UICamera found among the root's children,
                // along with a header prefab and the typed stamp card prefab; its close button
                // messages the root.
                GameObject root = UIRoot("StampEquipHUD", typeof(StampEquipHUD));
                StampEquipHUD hud = root.GetComponent<StampEquipHUD>();
                Set(hud, "camera2D", root.GetComponentInChildren<UICamera>());
                Set(hud, "headerPrefab", Resources.Load("UIs/HeaderUI/Header UI"));
                Set(hud, "cardPrefab", Resources.Load<StampSubmitCard>("UIs/StampEquipHUD/Stamp Card"));
                MessageButton(root.transform, "Close Button", root, "OnClickCloseButton");
                return root;
            });
            Prefab("UIs/StampEquipHUD/Stamp Card", () =>
            {
                // The selected frame starts hidden and becomes the card's selectedRect.
                GameObject card = Widget("Stamp Card", typeof(UIButton), typeof(StampSubmitCard));
                Transform selected = Child(card.transform, "Selected", typeof(UISprite));
                selected.gameObject.SetActive(false);
                Set(card.GetComponent<StampSubmitCard>(), "selectedRect", selected.gameObject);
                return card;
            });
        }
    }
}
