/*
 * A trophy slot in the trophy case. It shows either its collectible's preview or a hidden sprite,
 * and a tap opens the trophy popup only when the slot is revealed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasureButton : MonoBehaviour
{
    public Collectible myCollectible;
    public Sprite hiddenSprite;

    public TrophyPop trophyPop;

    Image myImage;

    void Awake()
    {
        myImage = GetComponent<Image>();
        GetComponent<Button>().onClick.AddListener(TapTreasure);
    }

    public void TapTreasure()
    {
        // The slot counts as locked while the hidden sprite is showing, so tapping a locked trophy
        // opens nothing.
        if (myImage.sprite != hiddenSprite)
        {
            trophyPop.SetInfo(myCollectible);
            trophyPop.gameObject.SetActive(true);
        }
    }

    public void ToggleCollectible(bool isUnlocked)
    {
        // Fetches the Image here in case this runs before Awake has assigned it.
        if (myImage == null)
            myImage = GetComponent<Image>();

        if (isUnlocked)
        {
            myImage.sprite = myCollectible.GetPreviewSprite();
        }
        else
        {
            myImage.sprite = hiddenSprite;

        }
    }

}
