/*
 * Registers the builders for the gacha screen's prefabs and scenes. GachaPage registers each page
 * prefab under "UIs/GachaHUD/" plus its name, and the Gacha scene loads those pages back by the
 * same names. The box page's codes, 301 and 302, appear twice: once on the page and once on the
 * box contents' reset button. Resources.Load inside a builder resolves prefabs registered
 * elsewhere in this method, so a renamed path has to change in both places. The performance and
 * result scenes are built from the jewel and rarity prefabs registered in loops.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Tables
    {
        /// <summary>The gacha screen (a page per gacha, the box contents, the history), the draw performance
        /// and the result; what their scene files and prefabs hold. Item art is a blank placeholder.</summary>
        static partial void FillGacha()
        {
            // Arguments: page name, gacha codes by gender, point type, then the buttons with their
            // draw type codes. GachaPage indexes both code arrays by the button's position, so
            // each array must be at least as long as the buttons array, or the builder throws. For
            // example, "Draw 10 Button" gets 1012 for a male player and 1022 for a female one.
            GachaPage("Normal Gacha", 101, 102, Gacha.GachaPointType.Normal, new[] { "Draw 1 Button", "Draw 10 Button" }, new[] { 1011, 1012 }, new[] { 1021, 1022 });
            // The rare page alone has three draw types. Its "Draw 11 Button" corresponds to the
            // eleven-card result list and the eleven jewel positions below.
            GachaPage("Rare Gacha", 201, 202, Gacha.GachaPointType.Rare, new[] { "Draw 1 Button", "Draw 11 Button", "Ticket Button" }, new[] { 2011, 2012, 2013 }, new[] { 2021, 2022, 2023 });
            // Only this page takes the Box point type, so only this page gets rarity cards and a
            // detail button. Its codes must match the BoxGachaDetail call in the Gacha scene.
            GachaPage("Box Gacha", 301, 302, Gacha.GachaPointType.Box, new[] { "Draw 1 Button", "Draw 10 Button" }, new[] { 3011, 3012 }, new[] { 3021, 3022 });
            Prefab("UIs/GachaHUD/Dot", () => Widget("Dot", typeof(UISprite)));
            Prefab("UIs/GachaHUD/Gacha History Record", () => Widget("Gacha History Record", typeof(GachaHistoryRecord)));
            // The box contents' series prefab loads this card for its grid.
            Prefab("UIs/GachaHUD/Gacha Item Card", () => Widget("Gacha Item Card", typeof(UIPanel), typeof(InstantiateItemDetailDialog), typeof(GachaItemCard)));
            // A series of the box contents (with or without its detail image, which is blank art) and its cards.
            Prefab("UIs/GachaHUD/Gacha Item Series", () =>
            {
                GameObject series = Widget("Gacha Item Series", typeof(GachaItemSeries));
                Set(series.GetComponent<GachaItemSeries>(), "grid", Child(series.transform, "Grid", typeof(UIGrid)).GetComponent<UIGrid>());
                Set(series.GetComponent<GachaItemSeries>(), "itemCardPrefab", Resources.Load("UIs/GachaHUD/Gacha Item Card"));
                return series;
            });

            // The shop, laid over the screen; a draw short of CP offers its CP page.
            Prefab("UIs/ShopHUD/ShopHUD", () =>
            {
                GameObject shop = UIRoot("ShopHUD", typeof(ShopHUD));
                // The shop's camera is the first UICamera that GetComponentInChildren finds under
                // the root UIRoot made.
                Set(shop.GetComponent<ShopHUD>(), "camera2D", shop.GetComponentInChildren<UICamera>());
                Set(shop.GetComponent<ShopHUD>(), "headerPrefab", Resources.Load("UIs/HeaderUI/Header UI"));
                return shop;
            });

            Engine.Scenes["Gacha"] = () =>
            {
                // The HUD object carries both the back-key listener and GachaHUD, so the return
                // button's message reaches GachaHUD on the same object.
                GameObject hud = new GameObject("Gacha HUD", typeof(AndroidBackListener), typeof(GachaHUD));
                GameObject camera = UIRoot("2D UI Objects");
                // worldPositionStays is false, so the UI root keeps its local position and scale
                // under the HUD.
                camera.transform.parent.SetParent(hud.transform, false);
                GachaHUD gachaHUD = hud.GetComponent<GachaHUD>();
                Set(gachaHUD, "ui2dCamera", camera);

                // The panel starts at half GachaHUD's GachaDefaultX: SetClipRange copies the panel's x into
                // the clip offset, so that a centred page's clip offset is then its own x, from which GachaHUD
                // reads the page's index.
                Transform panel = Child(camera.transform, "Gacha Panel", typeof(UIPanel), typeof(UIScrollView), typeof(CustomThresholdSpringPanel));
                panel.localPosition = new Vector3(17.5f, 0f, 0f);
                // The spring panel is added but left disabled.
                panel.GetComponent<CustomThresholdSpringPanel>().enabled = false;
                Child(panel, "Pages", typeof(UIGrid), typeof(UICenterOnChild)).GetComponent<UIGrid>().cellWidth = 640f;
                Set(gachaHUD, "gachaPanel", panel.GetComponent<UIPanel>());
                // This order (normal, rare, box) must match the names GachaPage registered,
                // because each is loaded by that name. A name with no registered prefab would give
                // a null entry.
                Set(gachaHUD, "gachaPrefabs", new[] { "Normal Gacha", "Rare Gacha", "Box Gacha" }.Select(p => (GameObject)Resources.Load("UIs/GachaHUD/" + p)).ToList());

                Transform dots = Child(camera.transform, "Dots", typeof(UIGrid), typeof(Dots));
                // One dot prefab, for the Dots component under the pages.
                Set(dots.GetComponent<Dots>(), "dotSeed", Resources.Load("UIs/GachaHUD/Dot"));
                Set(gachaHUD, "dots", dots.GetComponent<Dots>());
                MessageButton(camera.transform, "Return Button", hud, "OnPressReturnButton");
                MessageButton(camera.transform, "History Button", hud, "OnHistoryButton");

                // The history dialog shows once its first page came.
                Transform history = Child(camera.transform, "Gacha History Dialog", typeof(TweenScale), typeof(GachaHistoryDialog));
                GachaHistoryDialog dialog = history.GetComponent<GachaHistoryDialog>();
                Set(dialog, "recordPrefab", Resources.Load("UIs/GachaHUD/Gacha History Record"));
                Set(dialog, "uiTable", Child(history, "Records", typeof(UITable)).GetComponent<UITable>());
                // Each paging name yields the button's object, its message ("OnBackButton",
                // "OnNextButton") and its field ("backButton", "nextButton").
                foreach (string paging in new[] { "Back", "Next" })
                {
                    Transform button = MessageButton(history, paging + " Button", history.gameObject, "On" + paging + "Button");
                    button.gameObject.AddComponent<BoxCollider>();
                    Child(button, "Label", typeof(UILabel));
                    Set(dialog, paging.ToLowerInvariant() + "Button", button.gameObject);
                }
                MessageButton(history, "Close Button", history.gameObject, "OnCloseButton");
                history.gameObject.SetActive(false);
                Set(gachaHUD, "historyDialog", dialog);

                Set(gachaHUD, "boxGachaExplainDialog", Inactive(Child(camera.transform, "Box Gacha Explain Dialog", typeof(BoxGachaExplainDialog))).GetComponent<BoxGachaExplainDialog>());
                // Only the first box slot is built with contents. It uses the box page's codes.
                Set(gachaHUD, "Box1Detail", BoxGachaDetail(camera.transform, 301, 302));
                // Slots of box contents no page uses: closed and empty.
                foreach (string slot in new[] { "Box2Detail", "Box3Detail" })
                {
                    Set(gachaHUD, slot, Inactive(Child(camera.transform, slot, typeof(BoxGachaDetail))).GetComponent<BoxGachaDetail>());
                }
            };

            // The performance: a clip during which a jewel per drawn item appears; its end loads the result.
            for (int jewel = 0; jewel < 6; jewel++)
            {
                // The name is copied into a local on each pass so that each builder lambda
                // captures its own value. If the lambdas captured jewel itself, they would all see
                // its final value, 6, once the loop ends.
                string name = "Jewel" + jewel;
                Prefab("UIs/GachaHUD/" + name, () => new GameObject(name));
            }
            Engine.Scenes["GachaPerformance"] = () =>
            {
                GameObject performance = new GameObject("Gacha Performance", typeof(Animation));
                // The clip has a length of five seconds and no curves.
                performance.GetComponent<Animation>().clip = new AnimationClip { name = "Gacha Performance", length = 5f };
                GachaPerformance component = performance.AddComponent<GachaPerformance>();
                performance.AddComponent<GachaPerformanceController>();
                // Six jewel prefabs, "Jewel0" to "Jewel5", loaded from the loop above.
                Set(component, "jewels", Enumerable.Range(0, 6).Select(j => (GameObject)Resources.Load("UIs/GachaHUD/Jewel" + j)).ToArray());
                // Eleven anchor children, numbered from 1, enough for the eleven-item draw.
                Set(component, "JewelPositions", Enumerable.Range(1, 11).Select(i => Child(performance.transform, "Jewel Position " + i)).ToArray());
            };

            // The result: one item revealed a tap, each by its rarity's prefab, then the list of all.
            Prefab("UIs/GachaHUD/Gacha Result Item Information", () =>
            {
                // The prefab keeps a rarity's prefab here; SetItemInfo points it at the one it loads.
                GameObject information = Widget("Gacha Result Item Information", typeof(GachaResultItemInformation));
                information.GetComponent<GachaResultItemInformation>().gachaResultRarity = Resources.Load<GachaResultRarity>("UIs/GachaHUD/rare/Rare1");
                return information;
            });
            for (int rarity = 1; rarity <= 6; rarity++)
            {
                // As with the jewels, a per-iteration local keeps each rarity prefab's builder on
                // its own name, from "Rare1" to "Rare6".
                string name = "Rare" + rarity;
                Prefab("UIs/GachaHUD/rare/" + name, () =>
                {
                    GameObject rare = Widget(name, typeof(Animation));
                    // A two-second clip with no curves, named after the rarity prefab.
                    rare.GetComponent<Animation>().clip = new AnimationClip { name = name, length = 2f };
                    GachaResultRarity component = rare.AddComponent<GachaResultRarity>();
                    // A main node and a sub node, each holding an icon sprite and a label, are
                    // assigned under the same field names.
                    foreach (string node in new[] { "paramMainNode", "paramSubNode" })
                    {
                        Transform param = Child(rare.transform, node);
                        Child(param, "icon param", typeof(UISprite));
                        Child(param, "pram Label", typeof(UILabel));
                        Set(component, node, param);
                    }
                    // The skill part carries a name label, a level label and an icon texture.
                    Transform skill = Child(rare.transform, "skillObject");
                    Child(skill, "Label", typeof(UILabel));
                    Child(skill, "SkillLvLabel", typeof(UILabel));
                    Child(skill, "Skillicon", typeof(UITexture));
                    Set(component, "skillObject", skill.gameObject);
                    return rare;
                });
            }
            Prefab("UIs/GachaHUD/GachaResult List", () =>
            {
                GameObject list = Widget("GachaResult List", typeof(GachaResultList));
                // Ten cards for the normal list and eleven for the eleven list, matching the draw
                // counts of the page buttons.
                Set(list.GetComponent<GachaResultList>(), "normalIconSet", IconSet(list.transform, "Normal", 10));
                Set(list.GetComponent<GachaResultList>(), "elevenIconSet", IconSet(list.transform, "Eleven", 11));
                return list;
            });
            Engine.Scenes["GachaResult"] = () =>
            {
                GameObject camera = SceneUI();
                // The HUD's own BoxCollider becomes its outline. The touch panel below gets a
                // separate collider.
                Transform hud = Child(camera.transform, "Gacha Result HUD", typeof(BoxCollider), typeof(GachaResultHUD));
                GachaResultHUD result = hud.GetComponent<GachaResultHUD>();
                Set(result, "ui2dCamera", camera);
                Set(result, "outline", hud.GetComponent<BoxCollider>());
                Set(result, "touchPanel", Child(hud, "Touch Panel", typeof(BoxCollider)).GetComponent<BoxCollider>());
                // Every result control starts inactive.
                Set(result, "touchScreenLabel", Inactive(Child(hud, "Touch Screen Label", typeof(UILabel))));
                Set(result, "backGachaTopButton", Inactive(MessageButton(hud, "Back Gacha Top Button", hud.gameObject, "LoadGachaTop")));
                Set(result, "gachaButton", Inactive(MessageButton(hud, "One More Button", hud.gameObject, "OnClickOneMoreButton")));
                // The home button: a tap goes to the main menu, a hold opens its sub menu.
                Transform home = Child(hud, "Home Button", typeof(UIButton), typeof(UISprite), typeof(GachaHomeButton));
                Child(home, "Long Press Effect", typeof(InstantiateLongPressEffect));
                // The sub menu starts inactive, under the home button, and is assigned to
                // GachaHomeButton's public field directly.
                home.GetComponent<GachaHomeButton>().subMenuRoot = Inactive(Child(home, "Sub Menu"));
                Set(result, "homeButton", Inactive(home));
            };
        }

        /// <summary>A page of the gacha screen: its gacha by gender, its points panel, the title and main
        /// button, and the execute dialog (closed) with a button per draw type; a box page shows its stock
        /// per rarity (a card per rarity 2 to 6, those of 3 to 5 open the contents there) and opens the box
        /// contents.</summary>
        static void GachaPage(string name, int codeMale, int codeFemale, Gacha.GachaPointType pointType, string[] buttons, int[] drawTypesMale, int[] drawTypesFemale)
        {
            Prefab("UIs/GachaHUD/" + name, () =>
            {
                // The BoxCollider and UIDragScrollView on the page let a drag on the page move the
                // scroll view it is placed in.
                GameObject page = Widget(name, typeof(BoxCollider), typeof(UIDragScrollView), typeof(Gacha));
                Gacha gacha = page.GetComponent<Gacha>();
                Set(gacha, "gachaCodeMale", codeMale);
                Set(gacha, "gachaCodeFemale", codeFemale);
                gacha.PointType = pointType;
                // Only the normal page is marked as the starting gacha.
                gacha.IsStartGacha = pointType == Gacha.GachaPointType.Normal;
                gacha.IconSpriteName = "Icon " + name;
                Set(gacha, "gachaTitleLabels", new[] { Child(page.transform, "Title", typeof(UILabel)).GetComponent<UILabel>() });
                gacha.button = Child(page.transform, "Main Button", typeof(UISprite)).gameObject;
                // An empty "Dummy Button" child sits under the main button.
                Child(gacha.button.transform, "Dummy Button");

                Transform dialog = Child(page.transform, "Execute Dialog", typeof(TweenScale));
                List<GachaExecuteButton> executeButtons = new List<GachaExecuteButton>();
                // Draw type codes are taken from the male and female arrays at the same index as
                // the button name.
                for (int i = 0; i < buttons.Length; i++)
                {
                    GachaExecuteButton button = Child(dialog, buttons[i], typeof(UISprite), typeof(GachaExecuteButton)).GetComponent<GachaExecuteButton>();
                    Set(button, "gachaDrawTypeCodeMale", drawTypesMale[i]);
                    Set(button, "gachaDrawTypeCodeFemale", drawTypesFemale[i]);
                    executeButtons.Add(button);
                }
                Set(gacha, "gachaExecuteButtons", executeButtons);
                // The execute dialog starts closed.
                Set(gacha, "dialogRoot", Inactive(dialog));

                if (pointType == Gacha.GachaPointType.Box)
                {
                    // The page is bound to the first box detail slot, the only one the scene
                    // fills.
                    gacha.BoxDetailType = Gacha.GachaBoxDetailType.Box1;
                    for (int rarity = 2; rarity <= 6; rarity++)
                    {
                        // Only rarities 3 to 5 are buttons, each sending its own message, from
                        // "OpenBoxGachaDetail3" to "OpenBoxGachaDetail5". Rarities 2 and 6 are
                        // plain children. All five cards carry their rarity.
                        Transform card = rarity >= 3 && rarity <= 5
                            ? MessageButton(page.transform, "Rarity " + rarity, page, "OpenBoxGachaDetail" + rarity)
                            : Child(page.transform, "Rarity " + rarity);
                        Set(card.gameObject.AddComponent<BoxGachaRarityCard>(), "rarity", rarity);
                    }
                    // "OpenBoxGachaDetail", without a number, is the detail button's message.
                    MessageButton(page.transform, "Detail Button", page, "OpenBoxGachaDetail");
                }
                return page;
            });
        }

        /// <summary>The box contents of a box gacha (closed): a section per rarity 6 down to 2, each listing
        /// the series of that rarity and their items, and the box's reset button.</summary>
        static BoxGachaDetail BoxGachaDetail(Transform camera, int codeMale, int codeFemale)
        {
            Transform detail = Child(camera, "Box Gacha Detail", typeof(UIAnchor), typeof(BoxGachaDetail));
            BoxGachaDetail component = detail.GetComponent<BoxGachaDetail>();
            // The scene keeps the box page's prefab here (GachaHUD points the detail at the page it makes).
            Gacha page = Resources.Load<Gacha>("UIs/GachaHUD/Box Gacha");
            component.Gacha = page;
            Transform scrollView = Child(detail, "Scroll View", typeof(UIPanel), typeof(UIScrollView), typeof(SpringPanel));
            // As with the gacha panel, the spring component is present but disabled.
            scrollView.GetComponent<SpringPanel>().enabled = false;
            Transform table = Child(scrollView, "Rarities", typeof(UITable));
            List<GachaItemSeriesRoot> rarities = new List<GachaItemSeriesRoot>();
            // Sections are created from rarity 6 down to 2, so the table and rarityList both list
            // the highest rarity first.
            for (int rarity = 6; rarity >= 2; rarity--)
            {
                Transform section = Child(table, "Rarity " + rarity, typeof(GachaItemSeriesRoot));
                GachaItemSeriesRoot root = section.GetComponent<GachaItemSeriesRoot>();
                Set(root, "rarity", rarity);
                Set(root, "table", Child(section, "Series", typeof(UITable)).GetComponent<UITable>());
                Set(root, "itemSeriesPrefab", Resources.Load("UIs/GachaHUD/Gacha Item Series"));
                // Both series prefabs point at the same "Gacha Item Series" prefab.
                Set(root, "itemSeriesWithDetailPrefab", Resources.Load("UIs/GachaHUD/Gacha Item Series"));
                rarities.Add(root);
            }
            Set(component, "table", table.GetComponent<UITable>());
            Set(component, "rarityList", rarities);
            Set(component, "draggablePanel", scrollView.gameObject);
            BoxGachaResetButton reset = Child(detail, "Reset Button", typeof(BoxGachaResetButton)).GetComponent<BoxGachaResetButton>();
            // The reset button takes the same two codes the box page was given, 301 and 302.
            reset.gachaCodeMale = codeMale;
            reset.gachaCodeFemale = codeFemale;
            Set(reset, "detail", component);
            Set(reset, "gacha", page);
            MessageButton(detail, "Close Button", detail.gameObject, "Close");
            // The detail starts closed and is opened through its bound page.
            detail.gameObject.SetActive(false);
            return component;
        }

        /// <summary>The cards of a result list: each scales in after the one before it.</summary>
        static GachaItemIconSet IconSet(Transform list, string name, int cards)
        {
            Transform set = Child(list, name, typeof(GachaItemIconSet));
            List<SelectableItemCard> cardList = new List<SelectableItemCard>();
            for (int i = 0; i < cards; i++)
            {
                Transform card = Child(set, "Card " + (i + 1), typeof(SelectableItemCard), typeof(TweenScale));
                TweenScale scale = card.GetComponent<TweenScale>();
                // Each card scales in from zero over 0.2 seconds and starts 0.1 seconds after the
                // card before it. In the eleven-card set, card 11 (i = 10) begins at 1.0 second
                // and ends at 1.2 seconds.
                scale.from = Vector3.zero;
                scale.duration = 0.2f;
                scale.delay = 0.1f * i;
                cardList.Add(card.GetComponent<SelectableItemCard>());
            }
            Set(set.GetComponent<GachaItemIconSet>(), "itemCardList", cardList);
            return set.GetComponent<GachaItemIconSet>();
        }

        /// <summary>The object of t, made inactive.</summary>
        static GameObject Inactive(Transform t)
        {
            // This returns the GameObject rather than the Transform, so callers can pass it
            // straight to object-typed fields.
            t.gameObject.SetActive(false);
            return t.gameObject;
        }
    }
}
