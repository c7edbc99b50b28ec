/*
 * Plays the reward animation that shows earned coins, diamonds and an optional collectible.
 * SetupInfo fills the texts and picks the path with or without a collectible. Enabling the object
 * marks the UI busy, hides the shibas and starts the intro. The first click advances the animator
 * and refreshes the currency UI. Finish, and then OnDisable, restore the treasure index, the
 * shibas and the busy flag.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class RewardAnim : MonoBehaviour
{

    public UIManager uiManager;
    public Camera myCamera;
    public Animator myAnim;
    const string trigger = "Next";
    const string introAnim = "Reward_InAnim";
    public TextMeshPro numCoins;
    public TextMeshPro numDiamonds;
    bool tapped;
    public SpriteRenderer collectibleImage;
    public TextMeshProUGUI title;
    public TextMeshProUGUI description;
    const string noCTrigger = "NoCollectible";
    bool noCollectible;
    public PopUpColletibleReward rewardPanel;

    void OnEnable()
    {
       
        uiManager.isBusy = true;
        uiManager.HideShibas();
        myAnim.enabled = true;
        myAnim.Play(introAnim);
        tapped = false;
        // Centres the reward on the camera's x and y while keeping its own depth, so it appears in
        // view wherever the camera has moved.
        this.transform.position = new Vector3(myCamera.transform.position.x, myCamera.transform.position.y, this.transform.position.z);
        rewardPanel.SetpanelOff();
        // OnEnable reads noCollectible, so SetupInfo must run before the object is activated.
        if (noCollectible) { myAnim.SetBool(noCTrigger, true); }
        else { myAnim.SetBool(noCTrigger, false); }
        
    }

    public void SetupInfo(int coins, int diamonds, string titleC = "", string descriptionC= "", Sprite collectible = null)
    {
        numCoins.text = coins + "";
        numDiamonds.text = diamonds + "";
        title.text = titleC;
        description.text = descriptionC;
        if (collectible != null)
        {
            // noCollectible becomes false when a sprite is given and true when none is. That
            // value is copied straight into the NoCollectible animator bool.
            noCollectible = false;
            print("not null collectible");
            collectibleImage.enabled = true;
            collectibleImage.sprite = collectible;
        }
        else
        {
            noCollectible = true;
            print("null collectible");
            collectibleImage.enabled = false;
            title.text = "You got coins!";
            description.text = "Coins are always nice uh?";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // tapped lets only the first click of each showing fire the Next trigger; OnEnable clears
        // it again.
        if (Input.GetMouseButtonDown(0) && !tapped)
        {
            tapped = true;
            myAnim.SetTrigger(trigger);
            uiManager.UpdateCurrencyUI();
        }
    }


    public void Close()
    {
        myAnim.SetTrigger(trigger);
        rewardPanel.SetpanelOff();
    }

    /// <summary>
    /// Refreshes the treasure index and shows the shibas again before deactivating, and the
    /// deactivation then runs OnDisable.
    /// </summary>
    public void Finish()
    {
        uiManager.UpdateTreasureIndex();
        uiManager.ShowShibas();
        this.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Clears the busy flag set in OnEnable, so any path that deactivates the object frees the
        // UI.
        myAnim.enabled = false;
        uiManager.isBusy = false;
    }
}
