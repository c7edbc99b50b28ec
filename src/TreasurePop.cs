/*
 * Popup showing one collectible's preview, localized title and description. It remembers the
 * TreasureIndex that opened it so that Search can send the collectible back to it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TreasurePop : PopUp
{
    public TextMeshProUGUI treasureTitle;
    public TextMeshProUGUI description;
    public Image treasureSprite;

    TreasureIndex myIndex;
    Collectible myCol;

    public void SetInfo(Collectible _myCol, TreasureIndex index)
    {
        myCol = _myCol;

        treasureSprite.sprite = myCol.GetPreviewSprite();
        treasureTitle.text = LanguageWizard.GetColText(myCol.GetName());
        description.text = LanguageWizard.GetColText(myCol.GetDescription());

        myIndex = index;

    }

    /// <summary>
    /// Requires SetInfo to have run first, because myIndex and myCol are only assigned there.
    /// </summary>
    public void Search()
    {
        myIndex.SearchCol(myCol);
        HidePop();
    }

}
