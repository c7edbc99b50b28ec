/*
 * Builds the Barracks' index screens as live UI objects and hands each one to the shared ui. The
 * five cached templates are made once by IndexPrefabs, which both Shibindex and TreasureIndex call
 * first, so either may be built before the other. Each index lays its pages out in a
 * HorizontalScrollSnap and gets the page, row and cell templates it will copy. ShibaDetail makes
 * the dog panel that Shibindex opens. TrophyCase splits the trophies and dog classes across three
 * fixed pages.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The Barracks' indexes: the Shibindex with its cells and the dog's detail panel, the treasure
    /// index with its popup, and the trophy case with its three pages and the trophy popup.
    /// </summary>
    public static partial class BarracksScene
    {
        /// <summary>
        /// Templates shared by both indexes; static, so they outlive one build of the scene and are
        /// reused by later ones.
        /// </summary>
        static GameObject pagePrefab;
        static GameObject rowPrefab;
        static GameObject emptyCellPrefab;
        static GameObject shibaCellPrefab;
        static GameObject treasureCellPrefab;

        /// <summary>The cells, rows and pages the indexes copy (prefabs, made once).</summary>
        static void IndexPrefabs()
        {
            // All five templates are set together in one call, so pagePrefab alone marks that the
            // work is done.
            if (pagePrefab != null)
            {
                return;
            }
            pagePrefab = B.Prefab(B.Ui("IndexPage"));
            rowPrefab = B.Prefab(B.Ui("IndexRow"));
            emptyCellPrefab = B.Prefab(B.Ui("EmptyCell"));

            // The dog cell is built as a plain object, its parts are attached, and only then is it
            // turned into a template, so every copy carries the same wiring.
            GameObject cell = B.Ui("ShibaCell");
            ShibaCell shibaCell = cell.AddComponent<ShibaCell>();
            shibaCell.background = cell.AddComponent<Image>();
            shibaCell.myButton = cell.AddComponent<Button>();
            shibaCell.dogName = B.Label("CellDogName", cell.transform);
            shibaCell.dogLevel = B.Label("CellDogLevel", cell.transform);
            // Two status sprites, mission then training, in the order the cell's status array
            // holds them.
            shibaCell.statusIcons = new[] { B.Sprite("Status_Mission"), B.Sprite("Status_Training") };
            shibaCell.status = B.Image("CellStatus", cell.transform);
            // Every cell shares the game-wide head set rather than holding a copy of its own.
            shibaCell.headManager = GameAssets.Heads;
            shibaCell.shibaHead = B.Image("CellHead", cell.transform);
            shibaCell.powerBar = B.Image("CellPowerBar", cell.transform);
            shibaCell.fullBar = B.Ui("CellPowerBarFull", cell.transform, false);
            shibaCell.emptyHead = B.Sprite("Head_Unknown");
            shibaCell.emptyBG = B.Sprite("Cell_Empty");
            B.Set(shibaCell, "actionData", GameAssets.ActionCost);
            shibaCellPrefab = B.Prefab(cell);

            // The same local is reused for the second template once the first has been turned into
            // a prefab.
            cell = B.Ui("TreasureCell");
            TreasureCell treasureCell = cell.AddComponent<TreasureCell>();
            treasureCell.background = cell.AddComponent<Image>();
            treasureCell.myButton = cell.AddComponent<Button>();
            treasureCell.treasureImage = B.Image("CellTreasureImage", cell.transform);
            treasureCell.nameText = B.Label("CellTreasureName", cell.transform);
            treasureCell.emptyTreasure = B.Sprite("Treasure_Unknown");
            treasureCell.emptyBG = B.Sprite("Cell_Empty");
            treasureCellPrefab = B.Prefab(cell);
        }

        /// <summary>The roster: owned dogs and "???" for the classes not owned, in pages, and paging.</summary>
        static void Shibindex()
        {
            // The templates must exist before they are handed to the index below; without this
            // call they would still be null.
            IndexPrefabs();
            PopUp pop = Popup<PopUp>("Shibindex");
            Transform t = pop.transform;
            Shibindex index = pop.gameObject.AddComponent<Shibindex>();
            index.uiManager = ui;
            Title("ShibindexTitle", t, "Menu_Shibindex");
            index.scrollSnap = B.Ui("ShibindexScroll", t).AddComponent<HorizontalScrollSnap>();
            index.dogParent = B.Ui("ShibindexPages", index.scrollSnap.transform).transform;
            // The snap pages through the children of dogParent, which is where the index places
            // its page copies.
            index.scrollSnap.content = index.dogParent;
            index.menuContainer = pagePrefab;
            index.rowContainer = rowPrefab;
            index.dogCell = shibaCellPrefab;
            index.emptyCell = emptyCellPrefab;
            // The member names in quotes must match the component's own member names exactly,
            // including the capital R in RightButton.
            B.Set(index, "leftButton", B.Button("ShibindexLeft", t, index.PreviousPage));
            B.Set(index, "RightButton", B.Button("ShibindexRight", t, index.NextPage));
            B.Button("ShibindexClose", t, pop.HidePop);
            // The detail panel is built here, so it exists only once the Shibindex does.
            index.shibaDetail = ShibaDetail();
            // Handing the index to ui is what lets the rest of the game open it.
            ui.shibindex = index;
        }

        /// <summary>
        /// A dog's detail: heads per level (each picks the look), trophies, name and description, the
        /// model, go on mission, find in room, train. "CanvasDetail_Out" ends by calling Finish.
        /// </summary>
        static MenuDetailShiba ShibaDetail()
        {
            GameObject go = B.Ui("ShibaDetail", canvas, false);
            Transform t = go.transform;
            MenuDetailShiba detail = go.AddComponent<MenuDetailShiba>();
            detail.uiManager = ui;
            detail.shibaheads = GameAssets.Heads;
            detail.shibaMaterials = GameAssets.Materials;
            detail.collectiblesList = GameAssets.Collectibles;
            detail.shibaOrejas = GameAssets.Orejas;
            detail.myAnim = B.Anim(go, B.Clip("CanvasDetail_In", 0.3f), B.Clip("CanvasDetail_Out", 0.3f, null, "Finish"));
            detail.shibaName = B.Label("DetailName", t);
            detail.shibaDesc = B.Label("DetailDescription", t);
            // One head button for each dog look, so the array's length follows
            // GameAssets.DogLooks.
            detail.shibaLevels = new Image[GameAssets.DogLooks];
            for (int i = 0; i < detail.shibaLevels.Length; i++)
            {
                // Looks are numbered from 1, so index 0 becomes look 1. Copying the value into a
                // loop-local gives each click handler its own number rather than the loop
                // counter's final value.
                int look = i + 1;
                detail.shibaLevels[i] = B.Button("DetailHead" + look, t, () => detail.TapShibaHead(look)).GetComponent<Image>();
            }
            // The trophy buttons are passed in by name below; this array is left empty.
            detail.shibaTreasures = new Image[0];
            Button[] trophies = new Button[3];
            for (int i = 0; i < trophies.Length; i++)
            {
                // Same per-iteration copy as look: slot takes the values 0, 1 and 2 for the three
                // trophy buttons.
                int slot = i;
                trophies[i] = B.Button("DetailTrophy" + (i + 1), t, () => detail.TapTreasure(slot));
            }
            B.Set(detail, "treasures", trophies);
            B.Set(detail, "lockedTrophy", B.Sprite("Trophy_Locked"));
            B.Set(detail, "lockedShiba", B.Sprite("Head_Locked"));

            GameObject model = B.Go("DetailModel", t);
            // The dog model's body and head renderers are made under this parent, which the detail
            // is given as the place its model's parts live.
            detail.shibaPartsParent = model.transform;
            B.Make<SkinnedMeshRenderer>("DetailBody", model.transform);
            B.Make<SkinnedMeshRenderer>("DetailHeadMesh", model.transform);
            detail.shibaAnim = B.Anim(B.Go("DetailModelAnim", t), B.Clip("Detail_Idle", 0f));
            detail.controllers = new[] { new RuntimeAnimatorController { name = "Shiba" }, new RuntimeAnimatorController { name = "Shiba_Ears" } };

            detail.goMissionButton = TextButton("DetailMission", t, "Shiba_Mission", detail.TapGoMission);
            detail.goTrainButton = TextButton("DetailTrain", t, "Shiba_Train", detail.TapTrain);
            detail.findShibaButton = B.Button("DetailFind", t, detail.TapFindShiba);
            TextButton("DetailClose", t, "Menu_Back", () => detail.Close(true));
            return detail;
        }

        /// <summary>The treasure index: found and hidden treasures in pages; its popup searches the room.</summary>
        static void TreasureIndex()
        {
            // Either index may be built first; the guard inside IndexPrefabs keeps the templates
            // from being made twice.
            IndexPrefabs();
            PopUp pop = Popup<PopUp>("TreasureIndex");
            Transform t = pop.transform;
            TreasureIndex index = pop.gameObject.AddComponent<TreasureIndex>();
            index.uiManager = ui;
            index.myPop = pop;
            Title("TreasureIndexTitle", t, "Menu_Treasures");
            index.scrollSnap = B.Ui("TreasureScroll", t).AddComponent<HorizontalScrollSnap>();
            index.treasureParent = B.Ui("TreasurePages", index.scrollSnap.transform).transform;
            index.scrollSnap.content = index.treasureParent;
            index.menuContainer = pagePrefab;
            index.rowContainer = rowPrefab;
            index.treasureCell = treasureCellPrefab;
            index.emptyCell = emptyCellPrefab;
            B.Set(index, "leftButton", B.Button("TreasureLeft", t, index.PreviousPage));
            B.Set(index, "RightButton", B.Button("TreasureRight", t, index.NextPage));
            B.Button("TreasureIndexClose", t, pop.HidePop);

            // The treasure popup sits under the index's own transform and reaches the index
            // through tPop.
            TreasurePop treasurePop = Popup<TreasurePop>("TreasurePop", t);
            treasurePop.treasureTitle = B.Label("TreasurePopName", treasurePop.transform);
            treasurePop.description = B.Label("TreasurePopDescription", treasurePop.transform);
            treasurePop.treasureSprite = B.Image("TreasurePopImage", treasurePop.transform);
            B.Button("TreasureSearch", treasurePop.transform, treasurePop.Search);
            B.Button("TreasurePopClose", treasurePop.transform, treasurePop.HidePop);
            index.tPop = treasurePop;
            ui.treasureIndex = index;
        }

        /// <summary>
        /// The trophy case: three pages of shelves with a button per trophy (tennis balls on the
        /// last), the dogs' heads, the unlocked/max counts, paging and the trophy popup.
        /// "Treasure_Out" ends by calling Finish.
        /// </summary>
        static void TrophyCase()
        {
            GameObject go = B.Ui("TrophyCase", canvas, false);
            Transform t = go.transform;
            TreasureScroller scroller = go.AddComponent<TreasureScroller>();
            scroller.uiManager = ui;
            // The animator isn't stored anywhere; only the clip events, PlayTrophyCase at the end
            // of the opening clip and Finish at the end of the closing one, tie it to the
            // scroller.
            B.Anim(go, B.Clip("Treasure_In", 0.3f, null, "PlayTrophyCase"), B.Clip("Treasure_Out", 0.3f, null, "Finish"));
            scroller.scrollSnap = B.Ui("TrophyScroll", t).AddComponent<HorizontalScrollSnap>();

            TrophyPop trophyPop = Popup<TrophyPop>("TrophyPop", t);
            trophyPop.treasureTitle = B.Label("TrophyPopName", trophyPop.transform);
            trophyPop.description = B.Label("TrophyPopDescription", trophyPop.transform);
            trophyPop.treasureSprite = B.Image("TrophyPopImage", trophyPop.transform);
            trophyPop.shibaHeads = GameAssets.Heads;
            trophyPop.shiba = B.Image("TrophyPopHead", trophyPop.transform);
            B.Button("TrophyPopClose", trophyPop.transform, trophyPop.HidePop);
            B.Set(scroller, "trophypop", trophyPop);

            // The trophies are copied into a list so they can be counted and indexed while they
            // are dealt out to pages.
            System.Collections.Generic.List<Collectible> trophies = new System.Collections.Generic.List<Collectible>(GameAssets.Trophies);
            ShibaClasses.Classes[] classes = GameAssets.DogClasses;
            scroller.cases = new TrophyCase[3];
            scroller.totalTreasures = new TextMeshProUGUI[3];
            // This is ceiling division, so all trophies fit on three pages. For example, 10
            // trophies gives (10+2)/3 = 4 per page, so the pages get trophies 0–3, 4–7 and 8–9.
            // With no trophies, perPage is 0 and every page stays empty.
            int perPage = (trophies.Count + 2) / 3;
            for (int p = 0; p < scroller.cases.Length; p++)
            {
                GameObject page = B.Ui("TrophyPage" + (p + 1), scroller.scrollSnap.transform);
                TrophyCase trophyCase = page.AddComponent<TrophyCase>();
                trophyCase.uiManager = ui;
                trophyCase.myScroller = scroller;
                trophyCase.treasureParent = B.Ui("Shelves" + (p + 1), page.transform).transform;
                // The shelf is reset on each page, so a shelf never spans two pages.
                Transform shelf = null;
                for (int i = p * perPage; i < System.Math.Min(trophies.Count, (p + 1) * perPage); i++)
                {
                    // A new shelf starts when none exists yet or the current one already holds
                    // three. Four trophies on a page therefore make two shelves, holding 3 and 1.
                    if (shelf == null || shelf.childCount == 3)
                    {
                        shelf = B.Ui("Shelf", trophyCase.treasureParent).transform;
                    }
                    // The button is made with no action; taps are left to the TreasureButton added
                    // to it.
                    TreasureButton trophy = B.Button(trophies[i].name, shelf, null).gameObject.AddComponent<TreasureButton>();
                    trophy.myCollectible = trophies[i];
                    trophy.hiddenSprite = B.Sprite("Trophy_Hidden");
                    trophy.trophyPop = trophyPop;
                }
                // Four dog classes per page. With 10 classes, the third page gets classes 8 and 9,
                // and any class past 12 gets no head.
                for (int i = p * 4; i < System.Math.Min(classes.Length, (p + 1) * 4); i++)
                {
                    HeadTreasure head = B.Ui("Head_" + classes[i], page.transform).AddComponent<HeadTreasure>();
                    head.myClass = classes[i];
                    head.shibaHeads = GameAssets.Heads;
                    head.myRenderers = new[] { B.Image("HeadImage", head.transform) };
                    head.lockedHead = B.Sprite("Head_Locked");
                }
                scroller.totalTreasures[p] = B.Label("TrophyTotal" + (p + 1), page.transform);
                scroller.cases[p] = trophyCase;
                // Each page button needs its own copy of the page number, so its handler does not
                // see the loop's final value.
                int number = p;
                B.Button("TrophyPageButton" + (p + 1), t, () => scroller.TapNumber(number));
            }
            B.Set(scroller, "leftPaw", B.Button("TrophyLeft", t, scroller.TapPrev));
            B.Set(scroller, "rightPaw", B.Button("TrophyRight", t, scroller.TapNext));
            // Closing goes through ui.ToggleTreasureCanvas(false) rather than a popup's HidePop,
            // so the ui takes care of hiding the case.
            TextButton("TrophyCaseClose", t, "Menu_Back", () => ui.ToggleTreasureCanvas(false));
            ui.treasureCanvas = scroller;
        }
    }
}
