using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The game's assets (ScriptableObjects), made once and shared by every scene as Unity's are,
    /// with the plainest values that let each job run: missions of a few seconds, small costs,
    /// ten-row chest tables. Also the Resources the code loads by path: dogs, cutscene, fonts.
    /// </summary>
    public static class GameAssets
    {
        public static Currency Currency;
        public static GeneralData General;
        public static SettingsData Settings;
        public static ActionCostData ActionCost;
        public static ChestsDatas Chests;
        public static CollectiblesList Collectibles;
        public static List<Collectible> NormalCollectibles;
        public static List<Collectible> Trophies;
        public static Collectible TennisBalls;
        public static ShibaHeads Heads;
        public static MaterialList Materials;
        public static ShibaCutscenes Cutscenes;
        public static GameObject CutscenePrefab;
        public static ShibaOrejas Orejas;
        public static ShibaSelectedUI ShibaSelection;
        public static Gashapon Gashapon;
        public static ShibasManager Shibas;

        /// <summary>The dog classes a player can own (every class after None).</summary>
        public static readonly ShibaClasses.Classes[] DogClasses = Array.FindAll(
            (ShibaClasses.Classes[])Enum.GetValues(typeof(ShibaClasses.Classes)), c => c != ShibaClasses.Classes.None);

        public const int DogLooks = 3;

        public static void Create()
        {
            Currency = B.Asset<Currency>("Currency");
            B.Set(Currency, "coins", 300);
            B.Set(Currency, "premiumCoins", 30);

            General = B.Asset<GeneralData>("GeneralData");
            Settings = B.Asset<SettingsData>("Settings");
            ShibaSelection = B.Asset<ShibaSelectedUI>("ShibaSelectedUI");

            ActionCost = B.Asset<ActionCostData>("ActionCost");
            B.Set(ActionCost, "g_data", General);
            B.Set(ActionCost, "shibaCosts", new[] { 0, 5, 10 });
            B.Set(ActionCost, "maxPowerToLevel", new[] { 90, 150, 210 });
            B.Set(ActionCost, "missionValues", new[]
            {
                MissionValue(ChestsDatas.RewardChestType.Bronze, 30),
                MissionValue(ChestsDatas.RewardChestType.Silver, 50),
                MissionValue(ChestsDatas.RewardChestType.Golden, 70),
                MissionValue(ChestsDatas.RewardChestType.Platinum, 90),
                MissionValue(ChestsDatas.RewardChestType.Tutorial, 30),
            });
            // One entry per mission running at once: the first is free, each next costs more. The
            // tutorial's missions take the first three times (the third lasts while it shows the
            // booster), later missions the last one.
            ActionCostData.ActionCostValues[] actions = new ActionCostData.ActionCostValues[DogClasses.Length];
            for (int i = 0; i < actions.Length; i++)
            {
                actions[i] = new ActionCostData.ActionCostValues { timeCost = i < 2 ? 3 : i == 2 ? 30 : 5, coinCost = 10 * i };
            }
            B.Set(ActionCost, "actionCosts", actions);

            Shibas = B.Asset<ShibasManager>("ShibasManager");
            B.Set(Shibas, "actionData", ActionCost);
            B.Set(Shibas, "g_data", General);

            CreateCollectibles();
            CreateChests();
            CreateGashapon();
            CreateDogLooks();
            RegisterResources();
        }

        static ActionCostData.MissionValues MissionValue(ChestsDatas.RewardChestType chest, int power)
        {
            return new ActionCostData.MissionValues { chestType = chest, m_powerRewarded = power };
        }

        static void CreateCollectibles()
        {
            NormalCollectibles = new List<Collectible>();
            foreach (string key in new[] { "Col_Bone", "Col_Frisbee", "Col_Duck", "Col_Slipper", "Col_Collar", "Col_Bowl", "Col_Stick", "Col_Sock", "Col_Bandana", "Col_Medal" })
            {
                NormalCollectibles.Add(MakeCollectible(key, key, Collectible.CollectibleType.Normal));
            }
            Trophies = new List<Collectible>();
            foreach (ShibaClasses.Classes dog in DogClasses)
            {
                Collectible trophy = MakeCollectible("Trophy_" + dog, "Trophy_" + dog, Collectible.CollectibleType.Trophy);
                trophy.shibaClass = dog;
                Trophies.Add(trophy);
            }
            TennisBalls = MakeCollectible("Col_TennisBall", "Col_TennisBall", Collectible.CollectibleType.Sequence);
            for (int i = 1; i <= 3; i++)
            {
                Collectible ball = MakeCollectible("Col_TennisBall_" + i, "Col_TennisBall", Collectible.CollectibleType.Normal);
                ball.tennisType = Collectible.TennisType.Tennis;
                TennisBalls.s_collectiblesTennis.Add(ball);
                TennisBalls.s_collectiblesHidden.Add(ball);
            }

            // The asset as saved: the working lists hold every item still to be found.
            Collectibles = B.Asset<CollectiblesList>("CollectiblesList");
            B.Set(Collectibles, "collectibles", new List<Collectible>(NormalCollectibles));
            B.Set(Collectibles, "trophies", new List<Collectible>(Trophies));
            B.Set(Collectibles, "tennisCollectible", TennisBalls);
            B.Set(Collectibles, "hiddenCollectibles", new List<Collectible>(NormalCollectibles));
            B.Set(Collectibles, "editTrophies", new List<Collectible>(Trophies));
            B.Set(Collectibles, "visibleCollectibles", new List<Collectible>());
            Collectibles.maxNumberOfTrophies = Trophies.Count;
        }

        static Collectible MakeCollectible(string name, string key, Collectible.CollectibleType type)
        {
            Collectible c = B.Asset<Collectible>(name);
            c.idName = name;
            c.c_name = key;
            c.c_description = key + "_Desc";
            c.collectibleType = type;
            B.Set(c, "c_previewSprite", B.Sprite(name));
            return c;
        }

        static void CreateChests()
        {
            Chests = B.Asset<ChestsDatas>("ChestsDatas");
            B.Set(Chests, "g_data", General);
            B.Set(Chests, "datas", new[]
            {
                Chest(ChestsDatas.RewardChestType.Bronze, 10, 30),
                Chest(ChestsDatas.RewardChestType.Silver, 30, 60),
                Chest(ChestsDatas.RewardChestType.Golden, 60, 100),
                Chest(ChestsDatas.RewardChestType.Platinum, 100, 150),
            });
            // The tutorial's missions in order: a collectible, a trophy, diamonds, then coins.
            B.Set(Chests, "tuto_datas", new[]
            {
                TutorialChest(new RewardData { type = RewardData.RewardType.Collectible, collectible = true }),
                TutorialChest(new RewardData { type = RewardData.RewardType.Trophy, trophy = true }),
                TutorialChest(new RewardData { type = RewardData.RewardType.Diamond, diamond = new Vector2(5, 10) }),
                TutorialChest(new RewardData { type = RewardData.RewardType.Gold, gold = new Vector2(20, 40) }),
            });
        }

        /// <summary>Ten rows, one per tenth of the roll: coins, diamonds, a collectible, a trophy, a ball.</summary>
        static ChestData Chest(ChestsDatas.RewardChestType type, int goldMin, int goldMax)
        {
            ChestData chest = B.Asset<ChestData>("Chest_" + type);
            chest.chestType = type;
            chest.alwaysGold = new Vector2(goldMin, goldMax);
            RewardData[] rows = new RewardData[10];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new RewardData { type = RewardData.RewardType.Gold, gold = new Vector2(goldMin, goldMax) };
            }
            rows[5] = new RewardData { type = RewardData.RewardType.Diamond, diamond = new Vector2(1, 4) };
            rows[6] = new RewardData { type = RewardData.RewardType.Diamond, diamond = new Vector2(1, 4) };
            rows[7] = new RewardData { type = RewardData.RewardType.Collectible, collectible = true };
            rows[8] = new RewardData { type = RewardData.RewardType.Trophy, trophy = true };
            rows[9] = new RewardData { type = RewardData.RewardType.Collectible, tennisCollectible = true };
            chest.rewardsData = rows;
            return chest;
        }

        static ChestData TutorialChest(RewardData row)
        {
            ChestData chest = B.Asset<ChestData>("Chest_Tutorial_" + row.type);
            chest.chestType = ChestsDatas.RewardChestType.Tutorial;
            chest.alwaysGold = new Vector2(10, 20);
            chest.rewardsData = new RewardData[10];
            for (int i = 0; i < 10; i++)
            {
                chest.rewardsData[i] = row;
            }
            return chest;
        }

        /// <summary>Two rows for a normal use and two for the golden one (every 4th).</summary>
        static void CreateGashapon()
        {
            Gashapon = B.Asset<Gashapon>("Gashapon");
            Gashapon.rewards = new[]
            {
                GashaRow(GashaponRewardData.GashaponReward.Normal, new Vector2(20, 50), Vector2.zero, false),
                GashaRow(GashaponRewardData.GashaponReward.Normal, Vector2.zero, new Vector2(1, 3), false),
                GashaRow(GashaponRewardData.GashaponReward.Golden, new Vector2(100, 200), new Vector2(5, 10), false),
                GashaRow(GashaponRewardData.GashaponReward.Golden, Vector2.zero, Vector2.zero, true),
            };
        }

        static GashaponRewardData GashaRow(GashaponRewardData.GashaponReward tier, Vector2 gold, Vector2 diamond, bool collectible)
        {
            return new GashaponRewardData { rewardType = tier, gold = gold, diamond = diamond, collectible = collectible };
        }

        /// <summary>Heads, materials and ears for every class and look.</summary>
        static void CreateDogLooks()
        {
            Heads = B.Asset<ShibaHeads>("ShibaHeads");
            B.Set(Heads, "rangerHead", B.Sprite("Head_Ranger"));
            string[] fields = { "s_kungFu", "s_samurai", "s_pilotoMecha", "s_dona", "s_abeja", "s_estrella", "s_aerobics", "s_ranger", "s_marino", "s_magicalGirl", "s_luchador", "s_mariachi" };
            for (int i = 0; i < fields.Length; i++)
            {
                Sprite[] heads = new Sprite[DogLooks];
                for (int look = 0; look < DogLooks; look++)
                {
                    heads[look] = B.Sprite("Head_" + DogClasses[i] + "_" + (look + 1));
                }
                B.Set(Heads, fields[i], heads);
            }

            List<MaterialList.MatData> materials = new List<MaterialList.MatData>();
            List<ShibaOrejas.ShibaOrejasStructure> ears = new List<ShibaOrejas.ShibaOrejasStructure>();
            foreach (ShibaClasses.Classes dog in DogClasses)
            {
                for (int look = 1; look <= DogLooks; look++)
                {
                    materials.Add(new MaterialList.MatData { shibaClass = dog, level = look, matFront = B.Material("Front_" + dog + "_" + look), mat3Q = B.Material("3Q_" + dog + "_" + look) });
                    ears.Add(new ShibaOrejas.ShibaOrejasStructure { shibaClass = dog, level = look, oreja = look > 1 });
                }
            }
            Materials = B.Asset<MaterialList>("MaterialList");
            B.Set(Materials, "matData", materials.ToArray());
            Orejas = B.Asset<ShibaOrejas>("ShibaOrejas");
            B.Set(Orejas, "shibas", ears.ToArray());

            // One cutscene for every class: its clip ends by calling Cutscene.Finish.
            GameObject cutscene = B.Go("Cutscene", null, false);
            cutscene.AddComponent<Cutscene>();
            B.Anim(cutscene, B.Clip("Cutscene", 2f, null, "Finish"));
            CutscenePrefab = B.Prefab(cutscene);
            Cutscenes = B.Asset<ShibaCutscenes>("ShibaCutscenes");
            foreach (string field in new[] { "c_ranger", "c_kungfu", "c_samurai", "c_estrella", "c_dona", "c_abeja", "c_mecha", "c_marino", "c_sailor", "c_lucha", "c_mariachi", "c_aerobics" })
            {
                B.Set(Cutscenes, field, CutscenePrefab);
            }
        }

        /// <summary>Dogs ("Shibas/Shiba_Class_Look"), font assets and material packs.</summary>
        static void RegisterResources()
        {
            foreach (ShibaClasses.Classes dog in DogClasses)
            {
                for (int look = 1; look <= DogLooks; look++)
                {
                    EngineHost.RegisterResource("Shibas/Shiba_" + dog + "_" + look, DogPrefab(dog, look));
                }
            }
            string[][] fonts =
            {
                new[] { "MainFont", "Jellee-Roman SDF" },
                new[] { "Japan", "Boku2-Bold SDF" },
                new[] { "Thai", "TH-Kodchasal-Regular SDF" },
                new[] { "Korean", "Typo_DodamM SDF" },
                new[] { "Chinesse", "DroidSansFallback SDF" },
                new[] { "Russian", "Bitter-Bold SDF" },
            };
            foreach (string[] font in fonts)
            {
                EngineHost.RegisterResource("TmProFonts/" + font[0] + "/" + font[1], B.Asset<TMP_FontAsset>(font[1]));
                FontMaterialPack pack = B.Asset<FontMaterialPack>(font[0] + " MaterialPack");
                pack.materials = new[] { B.Material(font[1] + " Normal"), B.Material(font[1] + " Outline"), B.Material(font[1] + " Shadow") };
                EngineHost.RegisterResource("TmProFonts/" + font[0] + "/MaterialPack", pack);
            }
        }

        /// <summary>
        /// A dog: tapped through its collider, with a front animator (idle, poses, morphing,
        /// defeat) and a three-quarter one (idle, dig).
        /// </summary>
        static GameObject DogPrefab(ShibaClasses.Classes dog, int look)
        {
            GameObject go = B.Go("Shiba_" + dog + "_" + look, null, false);
            go.AddComponent<BoxCollider2D>();
            ShibaController controller = go.AddComponent<ShibaController>();
            ShibaInteractive interactive = go.AddComponent<ShibaInteractive>();
            GameObject front = B.Go("Front", go.transform);
            front.AddComponent<SpriteRenderer>();
            interactive.myAnimFront = B.Anim(front, B.Clip("Front_Idle", 1f), B.Clip("Front_PoseA", 1f), B.Clip("Front_PoseB", 1f),
                B.Clip("Front_PoseC", 1f), B.Clip("Front_PoseD", 1f), B.Clip("Front_Morphing", 1f), B.Clip("Front_MorphingLoop", 1f), B.Clip("Front_Defeat", 1f));
            GameObject threeQuarter = B.Go("3C", go.transform, false);
            threeQuarter.AddComponent<SpriteRenderer>();
            interactive.myAnim3C = B.Anim(threeQuarter, B.Clip("3C_Idle", 1f), B.Clip("3C_Dig", 1f));
            interactive.myMaterial = B.Material("Front_" + dog + "_" + look);
            return B.Prefab(go);
        }
    }
}
