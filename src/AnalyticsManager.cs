/*
 * Collects gameplay counters and sends them as named custom events through Unity Analytics. Awake
 * keeps a single instance in Instance that outlives scene loads, so other scripts reach it
 * statically, as the ads code does after a rewarded video. Callers increment fields on the nested
 * counter objects and then call the matching Dispatch method. Each Dispatch method builds a fresh
 * dictionary from the current values and sends one event, so the numbers sent are running totals,
 * not increments. The other events read from game assets assigned in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour
{
	#region Singleton
	//Singleton
	public static AnalyticsManager Instance { get; set; }

	/// <summary>
	/// The first instance to wake claims Instance, and any later copy destroys its own GameObject.
	/// </summary>
	void Awake() {
		//Checks if there is an instance of AnalyticsManager
		if (Instance == null)
			Instance = this;

		//If there is already an instance in the scene, destroy this gameObject
		else
			Destroy(this.gameObject);

		//For making sure that the object will not be destroyed when a new scene is loaded
		DontDestroyOnLoad(gameObject);
	}
	#endregion //Singleton

	#region Mockup reference
	/// <summary>
	/// These references are read at dispatch time. The Gashapon, Shibas, Missions, Collectibles and
	/// Trophies events dereference them, so they must be assigned before those methods run.
	/// </summary>
	[SerializeField] private Gashapon gashapon; //Analytics
	[SerializeField] private ShibasManager shibas;
	[SerializeField] private GeneralData g_data;
	[SerializeField] private CollectiblesList collectibles;
	#endregion

	#region Analytic data struct
	/// <summary>
	/// Created once per manager. Callers change the fields directly, and each Dispatch method
	/// reports whatever values they hold at that moment.
	/// </summary>
	public Analytic_Ads adsInfo = new Analytic_Ads();
    public Analytic_Tutorial tutorialInfo = new Analytic_Tutorial();
    public Analytic_Minigame1 minigame1_Info = new Analytic_Minigame1();
    #endregion

    #region Dispatch Events
    public class Analytic_Tutorial {
        public int firstShiba;
        public int mission1Pass;
        public int mission2Pass;
        public int mission3Pass;
        public int newShibaPass;
        public int completed;
    }

    public class Analytic_Store {
        public int get_smallCoins;
        public int get_mediumCoins;
        public int get_bigCoins;
    }

    public class Analytic_Ads {
        public int view_ads;
        public int clicks_alfa;
        public int clicks_booster;
    }

    public class Analytic_Minigame1 {
        public int plays;
        public int coinsWon;
    }
    #endregion

    public void DispatchAnalyticsTutorial() {
        string _name = "Tutorial";
		Dictionary<string, object> details = new Dictionary<string, object>();
		details.Add("first_shiba", tutorialInfo.firstShiba);
		// The event keys differ from the field names: mission1Pass to mission3Pass are sent as the
		// collectible, trophy and diamond missions. Renaming a key changes the parameter name the
		// analytics service receives.
		details.Add("mission_collectible", tutorialInfo.mission1Pass);
		details.Add("mission_trophy", tutorialInfo.mission2Pass);
		details.Add("mission_diamond", tutorialInfo.mission3Pass);
		details.Add("new_shiba", tutorialInfo.newShibaPass);
		details.Add("completed", tutorialInfo.completed);
		Analytics.CustomEvent(_name, details);
	}

	public void DispatchAnalyticsShiba() {
        
        // Sends one Shibas event per list entry, each carrying its class and level, so a roster of
        // five sends five separate events.
        foreach (ShibaStats shiba in shibas.shibas) {
            string _name = "Shibas";
            Dictionary<string, object> details = new Dictionary<string, object>();
			details.Add("type", shiba.myClass);
			details.Add("level", shiba.level);
			Analytics.CustomEvent(_name, details);
        }
	}

	public void DispatchAnalyticsGashapon() {
		
            string _name = "Gashapon";
            Dictionary<string, object> details = new Dictionary<string, object>();
			details.Add("use", gashapon.gashaponUses);
			Analytics.CustomEvent(_name, details);
	}

	/// <summary>
	/// All three ad counters go out together, so an event sent after a view also carries the
	/// current click totals.
	/// </summary>
	public void DispatchAnalyticsAds() {
        string _name = "Ads";
        Dictionary<string, object> details = new Dictionary<string, object>();
		details.Add("views",adsInfo.view_ads);
		details.Add("clicks_alfa", adsInfo.clicks_alfa);
        details.Add("clicks_booster", adsInfo.clicks_booster);
        Analytics.CustomEvent(_name, details);
	}

	public void DispatchAnalyticsMissions() {
		string _name = "Missions";
		Dictionary<string, object> details = new Dictionary<string, object>();
		details.Add("completed",g_data.missionsTaken);
		Analytics.CustomEvent(_name, details);
	}

	public void DispatchAnalyticsCollectibles() {
		string _name = "Collectibles";
		Dictionary<string, object> details = new Dictionary<string, object>();
		details.Add("total",collectibles.totalNumberOfCollectibles);
		Analytics.CustomEvent(_name, details);
	}

	public void DispatchAnalyticsTrophies() {
		string _name = "Trophies";
		Dictionary<string, object> details = new Dictionary<string, object>();
		details.Add("total",collectibles.totalNumberOfTrophies);
		Analytics.CustomEvent(_name, details);
	}

	public void DispatchAnalyticsNewTrophy() {
		string _name = "NewTrophy";
		Dictionary<string, object> details = new Dictionary<string, object>();
		// The value is the constant 1, so each call records one occurrence. The running total is
		// sent by DispatchAnalyticsTrophies instead.
		details.Add("total",1);
		Analytics.CustomEvent(_name, details);
	}

	public void DispatchAnalyticsNewCollectible() {
		string _name = "NewCollectible";
		Dictionary<string, object> details = new Dictionary<string, object>();
		details.Add("total",1);
		Analytics.CustomEvent(_name, details);
	}

    public void DispatchAnalyticsMinigame1() {
        string _name = "Minigame1";
        Dictionary<string, object> details = new Dictionary<string, object>();
        details.Add("plays", minigame1_Info.plays);
        details.Add("coins", minigame1_Info.coinsWon);
        Analytics.CustomEvent(_name, details);
    }
}
