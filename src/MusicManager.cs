/*
 * Central sound player that lives across scene loads as a single instance and exposes one method
 * per game moment, from barks and coin pickups to gashapon, cutscene, dig and collectible sounds.
 * Most sounds are scene objects whose play method switches the object off and back on, so
 * components that start audio when enabled run again from the start. A few are FMOD
 * StudioEventEmitter references, used where the code checks playback or sets an event parameter,
 * and a cached master bus handle sets the overall volume.
 */
using UnityEngine;
using FMODUnity;
using FMOD.Studio;

public class MusicManager : MonoBehaviour
{
    //Singleton pattern
    public static MusicManager Instance;

    [Header("Main Music")]
    public StudioEventEmitter mainMusic;
    [Header("Barks Shiba")]
    public GameObject softbark;
    public GameObject medbark;
    public GameObject hardbark;
    /// <summary>
    /// Held as an emitter rather than a plain object so PlayGainCoins can ask whether it is still
    /// playing.
    /// </summary>
    public StudioEventEmitter gainCoins;
    public GameObject gainDiamonds;
    public GameObject loading;
    public GameObject levelShiba;
    public GameObject fillBar;
    /// <summary>
    /// Emitter whose barLen parameter PlayFillBar and EndFillBar set; fillBar is the object that
    /// gets toggled to restart it.
    /// </summary>
    public StudioEventEmitter barEmitter;
    private const string barParam = "barLen";
    public GameObject starShiba;
    public GameObject buildUpMorph;
    public GameObject finishMorph;
    public GameObject machineStart;
    public GameObject openUI;
    public GameObject closeUI;
    public GameObject openStore;
    public GameObject teleport;



    //TREASURE SOUNDS
    [Header("Treasure Sounds")]
    public GameObject chestDrop;
    /// <summary>
    /// Indexed by PlayLaserChest, so the order set in the inspector decides which index plays which
    /// laser sound.
    /// </summary>
    public GameObject[] laserChests;
    public GameObject reward;
    public GameObject shibaAppear;
    public GameObject treasureMusic;
    public GameObject xpPose;
    public GameObject trophyCase;

    //GASHAPON SOUNDS
    [Header("Gashapon Sounds")]
    public GameObject coinGasha;
    public GameObject handleGasha;
    public GameObject shakeGasha;
    public GameObject ballGasha;
    public GameObject pawInGasha;
    public GameObject pawOutGasha;
    public GameObject paperGasha;

    //CUTSCENES
    [Header("Cutscenes Sounds")]
    public GameObject cutsceneMusic;
    public GameObject cutsceneBeam;
    public GameObject cutsceneTravel;
    public GameObject cutsceneTeleport;


    //SHIBAZORD
    [Header("Shibazord Sounds")]
    public GameObject introZord;
    public GameObject flyZord;

    //DIG
    [Header("Dig Minigame Sounds")]
    public GameObject digSound;
    public GameObject toySound;
    public StudioEventEmitter prizeSound;

    //COLLECTIBLES SOUNDS
    [Header("Collectibles Sounds")]
    public GameObject[] colSounds;

    public GameObject alfaSound;

    private const string musicParam = "music_fade";
    /// <summary>
    /// FMOD path of the master bus, resolved once in Awake into masterBus for SetVolume.
    /// </summary>
    private const string masterBusString = "bus:/MasterBus";
    private FMOD.Studio.Bus masterBus;

    private void Awake()
    {
        // The first MusicManager claims Instance; any later one removes its own object so only one
        // set of sound objects stays in use.
        if (Instance == null)
            Instance = this;
        else if (Instance != null)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);

        masterBus = RuntimeManager.GetBus(masterBusString);
    }

    /// <summary>
    /// Picks one of three bark objects by shiba class: four classes share the medium bark, four the
    /// soft bark and four the hard bark, and any class not listed falls to the soft bark. Example:
    /// Samurai restarts hardbark, while an unlisted class restarts softbark.
    /// </summary>
    public void PlayBark(ShibaClasses.Classes shibaC)
    {

        switch(shibaC)
        {
            case ShibaClasses.Classes.Mecha:
            case ShibaClasses.Classes.Estrella:
            case ShibaClasses.Classes.Ranger:
            case ShibaClasses.Classes.Marino:
                // Off then on fires OnDisable and OnEnable on the object's components, restarting
                // the bark even if the previous one is still active.
                medbark.SetActive(false);
                medbark.SetActive(true);
            break;

            case ShibaClasses.Classes.Dona:
            case ShibaClasses.Classes.Abeja:
            case ShibaClasses.Classes.Aerobics:
            case ShibaClasses.Classes.MagicalGirl:
                softbark.SetActive(false);
                softbark.SetActive(true);
            break;

            case ShibaClasses.Classes.KungFu:
            case ShibaClasses.Classes.Samurai:
            case ShibaClasses.Classes.Mariachi:
            case ShibaClasses.Classes.Luchador:
                hardbark.SetActive(false);
                hardbark.SetActive(true);
            break;

            default:
                softbark.SetActive(false);
                softbark.SetActive(true);
            break;
        }
    }

    /// <summary>
    /// Scales every event routed through the master bus; FMOD bus volume is linear, with 1 as full
    /// level and 0 as silent.
    /// </summary>
    public void SetVolume(float vol) => masterBus.setVolume(vol);

    public void PlayTrophyCase() // trophyCase
    {
        trophyCase.SetActive(false);
        trophyCase.SetActive(true);
    }

    /// <summary>
    /// Unlike the plain restarts, this does not cut off a coin sound that is still playing: when
    /// the emitter's object is active and IsPlaying is true, the call does nothing. Rapid pickups
    /// therefore give one sound instead of a stack of restarts.
    /// </summary>
    public void PlayGainCoins()
    {
        if (gainCoins.gameObject.activeSelf == true)
        {
            if (!gainCoins.IsPlaying())
            {
                gainCoins.gameObject.SetActive(false);
                gainCoins.gameObject.SetActive(true);
            } 
        }
        else
        {
            gainCoins.gameObject.SetActive(false);
            gainCoins.gameObject.SetActive(true);
        }
    }
    public void PlayGainDiamonds()
    {
        gainDiamonds.SetActive(false);
        gainDiamonds.SetActive(true);
    }
    public void PlayLoading()
    {
        loading.SetActive(false);
        loading.SetActive(true);
    }
    /// <summary>
    /// Always switches the level sound off first; passing false leaves it off, so PlayLevel(false)
    /// works as a stop.
    /// </summary>
    public void PlayLevel(bool play=true)
    {
        levelShiba.SetActive(false);
        levelShiba.SetActive(play);
    }
    public void PlayStar()
    {
        starShiba.SetActive(false);
        starShiba.SetActive(true);
    }
    public void PlayFinishMorph()
    {
        finishMorph.SetActive(false);
        finishMorph.SetActive(true);
    }
    public void PlayMachineStart()
    {
        machineStart.SetActive(false);
        machineStart.SetActive(true);
    }
    public void PlayOpenUI()
    {
        openUI.SetActive(false);
        openUI.SetActive(true);
    }

    public void PlayCloseUI()
    {
        closeUI.SetActive(false);
        closeUI.SetActive(true);
    }
    public void PlayOpenStore()
    {
        openStore.SetActive(false);
        openStore.SetActive(true);
    }
    public void PlayTeleport()
    {
        teleport.SetActive(false);
        teleport.SetActive(true);
    }
    public void PlayChestDrop() //Chest Drop
    {
        chestDrop.SetActive(false);
        chestDrop.SetActive(true);
    }
    /// <summary>
    /// index must fall within laserChests, or the array access throws IndexOutOfRangeException.
    /// </summary>
    public void PlayLaserChest(int index) //Chest Laser
    {
        laserChests[index].SetActive(false);
        laserChests[index].SetActive(true);
    }
    public void PlayReward() //Reward
    {
        reward.SetActive(false);
        reward.SetActive(true);
    }
    public void PlayShibaAppear() //Shiba Appear
    {
        shibaAppear.SetActive(false);
        shibaAppear.SetActive(true);
    }
    public void PlayBuildUpMorph()
    {
        buildUpMorph.SetActive(false);
        buildUpMorph.SetActive(true);
    }
    public void PlayFillBar()
    {
        // Resets the bar parameter before the restart so each fill starts from 0 rather than the 3
        // left by EndFillBar.
        barEmitter.SetParameter(barParam, 0f);
        fillBar.SetActive(false);
        fillBar.SetActive(true);
    }
    public void EndFillBar() 
    {
        // Only changes the parameter on the bar event; it neither deactivates fillBar nor stops
        // the emitter.
        barEmitter.SetParameter(barParam, 3f);
    }


    public void PlayCoinG()
    {
        coinGasha.SetActive(false);
        coinGasha.SetActive(true);
    }
    public void PlayHandleG()
    {
        handleGasha.SetActive(false);
        handleGasha.SetActive(true);
    }
    public void PlayShakeG() //Shake
    {
        shakeGasha.SetActive(false);
        shakeGasha.SetActive(true);
    }
    public void PlayBallG()
    {
        ballGasha.SetActive(false);
        ballGasha.SetActive(true);
    }
    public void PlayPawInG()
    {
        pawInGasha.SetActive(false);
        pawInGasha.SetActive(true);
    }
    public void PlayPawOutG()
    {
        pawOutGasha.SetActive(false);
        pawOutGasha.SetActive(true);
    }
    public void PlayPaperG()
    {
        paperGasha.SetActive(false);
        paperGasha.SetActive(true);
    }
    public void PlayMusicC()
    {
        cutsceneMusic.SetActive(false);
        cutsceneMusic.SetActive(true);
    }
    public void PlayBeamC()
    {
        cutsceneBeam.SetActive(false);
        cutsceneBeam.SetActive(true);
    }
    public void PlayTravelC()
    {
        cutsceneTravel.SetActive(false);
        cutsceneTravel.SetActive(true);
    }
    public void PlayTeleportC()
    {
        cutsceneTeleport.SetActive(false);
        cutsceneTeleport.SetActive(true);
    }

    /// <summary>
    /// The main music event keeps running; only the music_fade parameter moves to 1, and
    /// PlayMainMusic moves it back to 0.
    /// </summary>
    public void StopMainMusic() => mainMusic.SetParameter(musicParam, 1);

    public void PlayMainMusic() => mainMusic.SetParameter(musicParam, 0);

    //Treasure Music
    public void TreasureMusic()
    {
        treasureMusic.gameObject.SetActive(false);
        treasureMusic.gameObject.SetActive(true);
    }

    public void StopTreasureM() => treasureMusic.gameObject.SetActive(false);

    public void PlayExpPose()
    {
        xpPose.gameObject.SetActive(false);
        xpPose.gameObject.SetActive(true);
    }

    //SHIBAZORD
    public void PlayIntroZord() // Shibazord Shout
    {
        introZord.gameObject.SetActive(false);
        introZord.gameObject.SetActive(true);
    }

    public void PlayFlyZord() // Shibazord Fly Sound
    {
        flyZord.gameObject.SetActive(false);
        flyZord.gameObject.SetActive(true);
    }

    //DIG SOUNDS
    public void PlayDig()
    {
        digSound.gameObject.SetActive(false);
        digSound.gameObject.SetActive(true);

    }
    public void PlayToy()
    {
        toySound.gameObject.SetActive(false);
        toySound.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same guard as PlayGainCoins: an active prize emitter that is still playing is left alone, so
    /// the prize sound is not restarted mid-play.
    /// </summary>
    public void PlayPrize()
    {
        if (prizeSound.gameObject.activeSelf == true)
        {
            if (!prizeSound.IsPlaying())
            {
                prizeSound.gameObject.SetActive(false);
                prizeSound.gameObject.SetActive(true);
            }
        }
        else
        {
            prizeSound.gameObject.SetActive(false);
            prizeSound.gameObject.SetActive(true);
        }
    }

    //Collectible Sounds
    public void PlayColSounds(int index)
    {
        // index must be within colSounds, or the access throws; each collectible index maps to its
        // own sound object.
        colSounds[index].gameObject.SetActive(false);
        colSounds[index].gameObject.SetActive(true);

    }

    public void PlayAlfa()
    {
            alfaSound.gameObject.SetActive(false);
            alfaSound.gameObject.SetActive(true);


    }
}
