/*
 * Creates the managers that live for the whole run, once, and marks each one's root object so it
 * survives scene loads. A static flag guards Build, so any scene builder can call it freely and
 * only the first call does any work. Reset clears that flag. Inside Build the order matters: the
 * general serializer comes first, then the other serializers, missions, timers, music, analytics
 * and the web and ad objects. The Hyper tree and cross-promotion come last, and Hyper is handed
 * the two ad managers made just before it. Most objects pass through Keep, and the savers are also
 * made through Serializer.
 */
using System.Collections.Generic;
using FMODUnity;
using HyperStore;
using RensaVia.AudioManagement;
using RensaVia.CentrilizedManager;
using RensaVia.Http;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The managers the game makes once and keeps across scenes: Hyper with its tool managers,
    /// HyperManager, music, analytics, missions and their timers, the serializers (saving and
    /// loading ticked), the web and cross-promotion objects, the ad SDK managers and Facebook.
    /// </summary>
    public static class PersistentScene
    {
        /// <summary>
        /// Set by the first Build. While it is true, Build returns at once, so a later scene
        /// calling Build does not create a second copy of any manager.
        /// </summary>
        static bool built;

        /// <summary>
        /// Only clears the guard and does not destroy the objects already kept. If those objects
        /// are still alive, the next Build creates a full second set beside them.
        /// </summary>
        public static void Reset()
        {
            built = false;
        }

        /// <summary>Builds them the first time a scene asks; later calls do nothing.</summary>
        public static void Build()
        {
            if (built)
            {
                return;
            }
            // Set before anything is created, so any call to Build made while the objects below
            // are being built also returns early.
            built = true;

            // Serializer_General first: the other serializers reach its Instance when enabled.
            Keep(Serializer<Serializer_General>("Serializer_General", s =>
            {
                B.Set(s, "g_data", GameAssets.General);
                B.Set(s, "actionData", GameAssets.ActionCost);
            }));
            // Each serializer is given the asset it saves.
            Keep(Serializer<Serializer_Currency>("Serializer_Currency", s => B.Set(s, "currency", GameAssets.Currency)));
            Keep(Serializer<Serializer_Shibas>("Serializer_Shibas", s => B.Set(s, "shibasManager", GameAssets.Shibas)));
            Keep(Serializer<Serializer_Collectibles>("Serializer_Collectibles", s => B.Set(s, "collectibles", GameAssets.Collectibles)));
            Keep(Serializer<Serializer_Gashapon>("Serializer_Gashapon", s => B.Set(s, "gashapon", GameAssets.Gashapon)));
            Keep(Serializer<Serializer_Settings>("Serializer_Settings", s => B.Set(s, "settings", GameAssets.Settings)));
            // The time-events serializer needs no asset, so its fill step does nothing.
            Keep(Serializer<Serializer_TimeEvents>("Serializer_TimeEvents", s => { }));

            // The missions saver is added to the same object as MissionsController, so one Keep
            // carries both across scene loads.
            MissionsController missions = B.Make<MissionsController>("MissionsController");
            missions.actionData = GameAssets.ActionCost;
            B.Set(missions, "shibaM", GameAssets.Shibas);
            B.Set(missions, "chestsDatas", GameAssets.Chests);
            B.Set(missions, "g_data", GameAssets.General);
            Serializer_Missions missionSaves = missions.gameObject.AddComponent<Serializer_Missions>();
            missionSaves.mController = missions;
            // Set here by hand because this saver is added to an existing object instead of going
            // through Serializer, which would make a separate object.
            B.Set(missionSaves, "serialize", true);
            Keep(missions);

            TimeEventsManager timers = B.Make<TimeEventsManager>("TimeEventsManager");
            B.Set(timers, "shibasM", GameAssets.Shibas);
            B.Set(timers, "actionData", GameAssets.ActionCost);
            B.Set(timers, "gashapon", GameAssets.Gashapon);
            Keep(timers);

            MusicManager music = B.Make<MusicManager>("MusicManager");
            B.Children(music, typeof(StudioEventEmitter), false);
            music.mainMusic.gameObject.SetActive(true);
            Keep(music);

            AnalyticsManager analytics = B.Make<AnalyticsManager>("AnalyticsManager");
            B.Set(analytics, "gashapon", GameAssets.Gashapon);
            B.Set(analytics, "shibas", GameAssets.Shibas);
            B.Set(analytics, "g_data", GameAssets.General);
            B.Set(analytics, "collectibles", GameAssets.Collectibles);
            Keep(analytics);

            // Kept in locals because BuildHyper passes them to Hyper's ads tool. Keep returns its
            // argument, which is what lets the call be wrapped inline.
            IronSourceAdsManager ironSource = Keep(B.Make<IronSourceAdsManager>("IronSourceAdsManager"));
            TapResearchAdsManager tapResearch = Keep(B.Make<TapResearchAdsManager>("TapResearchAdsManager"));
            Keep(B.Make<HttpRequestCore>("HttpRequestCore"));
            Keep(B.Make<FacebookTracking>("FacebookTracking"));
            // Runs after the ad managers exist, so the ads tool's two fields receive live objects.
            BuildHyper(ironSource, tapResearch);
            BuildCrossPromotion();
        }

        /// <summary>Hyper with the tool managers under it, and HyperManager that initialises them.</summary>
        static void BuildHyper(IronSourceAdsManager ironSource, TapResearchAdsManager tapResearch)
        {
            GameObject root = B.Go("Hyper");
            Hyper hyper = root.AddComponent<Hyper>();

            ToolAdsManager ads = B.Make<ToolAdsManager>("AdsManager", root.transform);
            B.Set(ads, "_adsManager", ironSource);
            B.Set(ads, "_surveyManager", tapResearch);

            ToolAudioManager audio = B.Make<ToolAudioManager>("AudioManager", root.transform);
            // Two AudioSources on one object, one for the music track and one for the effects
            // track, so each can play on its own.
            B.Set(audio, "_musicTrack", audio.gameObject.AddComponent<AudioSource>());
            B.Set(audio, "_sfxTrack", audio.gameObject.AddComponent<AudioSource>());
            MusicCollectionManager musicCollection = audio.gameObject.AddComponent<MusicCollectionManager>();
            // Maps song keys to clips. "Main" is the key the test panel's PlayMusic button asks
            // for.
            StringAudioClipDictionary songs = new StringAudioClipDictionary();
            songs.Add("Main", B.AudioClip("Main"));
            songs.Add("Treasure", B.AudioClip("Treasure"));
            B.Set(musicCollection, "_musicCollection", songs);
            B.Set(audio, "_musicCollection", musicCollection);
            // The collection is put in the SFX group, the same channel the test panel's SFX volume
            // slider controls.
            AudioCollection miaus = B.Asset<AudioCollection>("Miaus");
            B.Set(miaus, "_audioGroup", ACollectionGroup.SFX);
            B.Set(miaus, "_audioClips", new List<AudioClip> { B.AudioClip("Miau1"), B.AudioClip("Miau2") });
            B.Set(audio, "_collections", new[] { miaus });

            ToolIAPManager iap = B.Make<ToolIAPManager>("IAPManager", root.transform);
            iap.gameObject.AddComponent<HyperStoreManager>();
            StringProductType products = new StringProductType();
            // Adds every IAP_Product value as a consumable, keyed by its ToFString text. A new
            // value added to the enum becomes a product here with no other change.
            foreach (IAP_Product product in System.Enum.GetValues(typeof(IAP_Product)))
            {
                products.Add(product.ToFString(), ProductType.Consumable);
            }
            B.Set(iap, "_iapProducts", products);

            // The popup canvas is placed under Hyper so that it persists with it.
            Canvas popupCanvas = B.Canvas("PopUpManager");
            popupCanvas.transform.SetParent(root.transform, false);
            PopupNavigationController popups = popupCanvas.gameObject.AddComponent<PopupNavigationController>();
            // Cached loads these three by the "Popups/" names that PopupPrefabs.Register adds, so
            // Register has to run before this point.
            B.Set(popups, "_cachedPopups", new List<NavigationItem>
            {
                PopupPrefabs.Cached("ModalPopup", popupCanvas.transform),
                PopupPrefabs.Cached("LanguageModalPopup", popupCanvas.transform),
                PopupPrefabs.Cached("ModalWithClosePopup", popupCanvas.transform),
            });

            ShareManager share = B.Make<ShareManager>("ShareManager", root.transform);
            // The cast holds because a Canvas object carries a RectTransform.
            B.Set(share, "_rectToShoot", (RectTransform)popupCanvas.transform);
            B.Set(share, "_secondCamera", B.Make<Camera>("SecondCamera", share.transform));

            B.Set(hyper, "notificationManager", B.Make<NotificationManager>("NotificationManager", root.transform));
            B.Set(hyper, "rateMeManager", B.Make<RateMeManager>("RateMeManager", root.transform));
            B.Set(hyper, "share", share);
            B.Set(hyper, "gameServices", B.Make<GameServicesManager>("GameServicesManager", root.transform));
            B.Set(hyper, "audioManager", audio);
            B.Set(hyper, "adsManager", ads);
            B.Set(hyper, "popUpManager", popups);
            B.Set(hyper, "iapManager", iap);
            // The tool managers and the popup canvas are all children of the Hyper object, so this
            // single Keep on its root keeps the whole tree.
            Keep(hyper);

            // After the tool managers, so they are enabled before it initialises them.
            B.Make<HyperManager>("HyperManager");
        }

        /// <summary>
        /// HyperCrossActions fetches the game list at start; its full-screen promo waits for the
        /// tutorial-finished flag the game keeps in PlayerPrefs.
        /// </summary>
        static void BuildCrossPromotion()
        {
            HyperCrossActions actions = B.Make<HyperCrossActions>("HyperCrossActions");
            actions.downloadOnEnable = true;
            Canvas canvas = B.Canvas("CrossPromoCanvas");
            canvas.transform.SetParent(actions.transform, false);
            // The same factory is used by the test panel, which passes "Skip" as its key instead.
            B.Set(actions, "_hInsertitial", CrossPromoScreen.Interstitial(canvas.transform, "TutorialFinished"));
            Keep(actions);
        }

        /// <summary>
        /// Makes a saver on a new object of its own, switches saving on, and then lets fill hand it
        /// the asset it stores before returning it for Keep.
        /// </summary>
        static T Serializer<T>(string name, System.Action<T> fill) where T : MonoBehaviour
        {
            T serializer = B.Make<T>(name);
            B.Set(serializer, "serialize", true);
            fill(serializer);
            return serializer;
        }

        static T Keep<T>(T component) where T : Component
        {
            // DontDestroyOnLoad acts on root objects, so the component's top-level ancestor is the
            // one marked. For a component nested under Hyper, this keeps all of Hyper.
            Object.DontDestroyOnLoad(component.transform.root.gameObject);
            return component;
        }
    }
}
