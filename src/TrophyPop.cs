/*
 * Popup showing a trophy's preview, localized title and description, plus the head of the
 * collectible's shiba class at that class's current level.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TrophyPop : PopUp
{
    public TextMeshProUGUI treasureTitle;
    public TextMeshProUGUI description;
    public Image treasureSprite;
    public ShibaHeads shibaHeads;
    public Image shiba;

    Collectible myCol;

    public void SetInfo(Collectible _myCol)
    {
        myCol = _myCol;

        treasureSprite.sprite = myCol.GetPreviewSprite();


        int level = UIManager.Instance.shibaM.GetShibaLevelFromClass(myCol.shibaClass);
        // The level is passed by ref, so GetHead may change the local value after the lookup.
        shiba.sprite = shibaHeads.GetHead(myCol.shibaClass, ref level);


        treasureTitle.text = LanguageWizard.GetColText(myCol.GetName());
        description.text = LanguageWizard.GetColText(myCol.GetDescription());

    }

    void OnDisable()
    {

    }

}
