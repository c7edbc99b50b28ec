/*
 * Lays out the Barracks room in world space: a Room with six dog spots and a recruit point, a
 * RoomManager holding only that room, then the recruit teleporter, the gashapon machine, two TVs,
 * the props and one object per collectible. The teleporter, its selector and the gashapon hint are
 * kept in static fields so other parts of BarracksScene can reach them after Room has run; none of
 * them is set when BuildUi runs without the room. Everything reads the shared ui and canvas, so
 * BuildUi must have set them first.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The Barracks room: the dogs' spots, the recruit machine (teleporter), the gashapon machine,
    /// the TVs, the props and the collectibles that show once found.
    /// </summary>
    public static partial class BarracksScene
    {
        static GameObject teleporter;
        static GameObject recruitSelector;
        static GameObject gashaHint;

        /// <summary>
        /// Builds the room and its managers first, then the machines and props, and places the
        /// recruit particles last, once the recruit point has its position.
        /// </summary>
        static void Room()
        {
            GameObject go = B.Go("Room");
            Room room = go.AddComponent<Room>();
            room.uiManager = ui;
            room.spots = new Transform[6];
            // Three spots per row, rows 8 apart going down: x is -8, 0 or 8 from i % 3 and y is -4
            // or -12 from i / 3, so Spot4 (i = 3) lands at (-8, -12).
            for (int i = 0; i < room.spots.Length; i++)
            {
                room.spots[i] = B.Go("Spot" + (i + 1), go.transform).transform;
                room.spots[i].position = new Vector3(-8f + 8f * (i % 3), -4f - 8f * (i / 3), 0f);
            }
            room.recruitPoint = B.Go("RecruitPoint", go.transform).transform;
            room.recruitPoint.position = new Vector3(-10f, 4f, 0f);
            RoomManager manager = go.AddComponent<RoomManager>();
            // The manager gets a one-element array holding only this room.
            manager.rooms = new[] { room };
            ui.currentRoom = room;
            ui.roomM = manager;

            RecruitMachine();
            GashaponMachine();
            Tvs();
            Props();
            Collectibles();

            // The particles start inactive with no parent and are moved onto the recruit point,
            // where a recruit appears.
            ui.recruitParticles = B.Go("RecruitParticles", null, false);
            ui.recruitParticles.transform.position = room.recruitPoint.position;
        }

        /// <summary>
        /// The teleporter: tapped through its collider; its cost text, lights and shake follow the
        /// diamonds; out of service once every class is taken.
        /// </summary>
        static void RecruitMachine()
        {
            teleporter = B.Go("RecruitMachine");
            // The teleporter stands 6 units above the recruit point at (-10, 4).
            teleporter.transform.position = new Vector3(-10f, 10f, 0f);
            teleporter.AddComponent<BoxCollider2D>().size = new Vector2(6f, 8f);
            RecruitButton machine = teleporter.AddComponent<RecruitButton>();
            machine.uiManager = ui;
            machine.actionCost = GameAssets.ActionCost;
            B.Set(machine, "g_data", GameAssets.General);
            // Created inactive, so the machine starts in service.
            machine.outOfService = B.Go("OutOfService", teleporter.transform, false);
            TextMeshPro title = B.Make<TextMeshPro>("RecruitTitle", teleporter.transform);
            // The world-space title is a TextMeshPro, not a UI label, so it uses
            // InGameLocalizationHelper instead of the canvas helpers.
            title.gameObject.AddComponent<InGameLocalizationHelper>().localizationID = "Recruit_Title";
            machine.titleText = title.gameObject;
            machine.shiba = B.Go("RecruitHologram", teleporter.transform);
            machine.dots = new SpriteRenderer[3];
            for (int i = 0; i < machine.dots.Length; i++)
            {
                machine.dots[i] = B.Make<SpriteRenderer>("RecruitLight" + (i + 1), teleporter.transform);
            }
            machine.costText = B.Make<TextMeshPro>("RecruitMachineCost", teleporter.transform);
            // The lights object carries both the normal and the red teleporter clips, matching the
            // green and red colors set below.
            machine.lightAnimator = B.Anim(B.Go("RecruitLights", teleporter.transform), B.Clip("Teleporter", 0f), B.Clip("Teleporter_Red", 0f));
            machine.shakeAnimator = B.Anim(B.Go("RecruitShake", teleporter.transform), B.Clip("Shake", 0f));
            machine.greenColor = Color.green;
            machine.redColor = Color.red;
            // The selector starts inactive under the teleporter.
            recruitSelector = B.Go("RecruitSelector", teleporter.transform, false);
            ui.recruitMachine = machine;
        }

        /// <summary>The room's gashapon machine: animates while a prize is ready; the hint arrow.</summary>
        static void GashaponMachine()
        {
            GameObject go = B.Go("GashaponMachine");
            go.transform.position = new Vector3(10f, 10f, 0f);
            go.AddComponent<BoxCollider2D>().size = new Vector2(5f, 7f);
            // The ready animation plays on the machine object itself.
            B.Anim(go, B.Clip("Gasha_Ready", 0f));
            GashaRoomButton button = go.AddComponent<GashaRoomButton>();
            button.gasha = GameAssets.Gashapon;
            // The hint starts inactive; the same object is the button's gashaTut and the static
            // gashaHint.
            gashaHint = B.Go("GashaHint", go.transform, false);
            button.gashaTut = gashaHint;
            ui.gashaponMachine = go;
        }

        /// <summary>Two TVs that show a rewarded video when one is ready (TVAnimation refreshes them).</summary>
        static void Tvs()
        {
            GameObject go = B.Go("TVs");
            TV_AdManager manager = go.AddComponent<TV_AdManager>();
            B.Set(manager, "currency", GameAssets.Currency);
            B.Set(manager, "g_data", GameAssets.General);
            GameObject[] tvs = new GameObject[2];
            for (int i = 0; i < tvs.Length; i++)
            {
                // Each TV starts inactive; x is -4 for TV1 and 4 for TV2, both at y 16.
                tvs[i] = B.Go("TV" + (i + 1), go.transform, false);
                tvs[i].transform.position = new Vector3(-4f + 8f * i, 16f, 0f);
                tvs[i].AddComponent<BoxCollider2D>().size = new Vector2(4f, 3f);
                // Each TV points back to the shared manager, which in turn gets the whole array on
                // the next line.
                B.Set(tvs[i].AddComponent<TV_AD>(), "myManager", manager);
            }
            B.Set(manager, "tv_Ads", tvs);
            B.Set(go.AddComponent<TVAnimation>(), "tvManager", manager);
        }

        /// <summary>
        /// Props: a lamp that plays each tap, a trophy bell that plays once, the store terminal
        /// (PrimeButton) and the notice board (HideShowGO) with its panel.
        /// </summary>
        static void Props()
        {
            // The type string must name a member of Interactive_Stuff's InteractiveType enum, or
            // Enum.Parse throws.
            Prop("Lamp", new Vector3(-14f, -2f, 0f), "Repeat", 0);
            Prop("Bell", new Vector3(14f, -2f, 0f), "OneTimeOnly", 1);

            GameObject prime = B.Go("StoreTerminal");
            prime.transform.position = new Vector3(16f, 4f, 0f);
            prime.AddComponent<BoxCollider2D>().size = new Vector2(3f, 4f);
            prime.AddComponent<PrimeButton>();

            // Unlike the world props, the notice board is UI under the canvas.
            GameObject board = B.Ui("NoticeBoard", canvas);
            HideShowGO hideShow = board.AddComponent<HideShowGO>();
            GameObject panel = B.Ui("NoticeBoardPanel", board.transform, false);
            // A fixed text with no localization component.
            B.Label("NoticeBoardText", panel.transform, "Squad notices");
            hideShow.goToHideOnEscape = panel;
            B.Button("NoticeBoardOpen", board.transform, hideShow.ShowGO);
            B.Button("NoticeBoardClose", panel.transform, hideShow.HideGo);
        }

        /// <summary>
        /// Builds one tappable prop whose interaction type, sound index and animator are set on
        /// Interactive_Stuff; its clip is named after the prop, e.g. "Lamp_Play".
        /// </summary>
        static void Prop(string name, Vector3 position, string type, int sound)
        {
            GameObject go = B.Go(name);
            go.transform.position = position;
            go.AddComponent<Collider>();
            Interactive_Stuff stuff = go.AddComponent<Interactive_Stuff>();
            // BindingFlags.NonPublic only finds a non-public nested type; if the lookup returns
            // null, Enum.Parse throws.
            Type types = typeof(Interactive_Stuff).GetNestedType("InteractiveType", System.Reflection.BindingFlags.NonPublic);
            B.Set(stuff, "type", Enum.Parse(types, type));
            B.Set(stuff, "sound", sound);
            B.Set(stuff, "animator", B.Anim(go, B.Clip(name + "_Play", 1f)));
        }

        /// <summary>
        /// One object for every collectible, hidden until found (UIManager.UpdateCollectibles shows
        /// the found ones); trophies are kept in the trophy case.
        /// </summary>
        static void Collectibles()
        {
            Transform parent = B.Go("Collectibles").transform;
            ui.collectibleParent = parent;
            // A new list copies the normal collectibles, so adding the tennis balls leaves
            // GameAssets.NormalCollectibles unchanged.
            List<Collectible> all = new List<Collectible>(GameAssets.NormalCollectibles);
            all.AddRange(GameAssets.TennisBalls.s_collectiblesTennis);
            for (int i = 0; i < all.Count; i++)
            {
                GameObject go = B.Go("Room_" + all[i].name, parent);
                // Ten per row, 4 apart, rows 6 apart going down: i = 12 gives x = -18 + 8 = -10
                // and y = 22 - 6 = 16.
                go.transform.position = new Vector3(-18f + 4f * (i % 10), 22f - 6f * (i / 10), 0f);
                go.AddComponent<SpriteRenderer>().sprite = all[i].GetPreviewSprite();
                go.AddComponent<CollectibleInGame>().myCollectible = all[i];
            }
        }
    }
}
