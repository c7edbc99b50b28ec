/*
 * One cell of the treasure index grid. It displays a collectible's preview and localized name and
 * reports clicks back to its TreasureIndex, or shows a disabled placeholder.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TreasureCell : MonoBehaviour
{
    public Image treasureImage;

    public TextMeshProUGUI nameText;

    /// <summary>
    /// Assigned by TreasureIndex.AddCell. Hidden cells never receive it.
    /// </summary>
    public TreasureIndex myIndex;

    public Button myButton;
    public Image background;
    Collectible myCol;

    public Sprite emptyTreasure;
    public Sprite emptyBG;

    public void SetInfo(Collectible col)
    {
        myCol = col;

        treasureImage.sprite = col.GetPreviewSprite();
        nameText.text = LanguageWizard.GetColText(col.GetName());
    }

    void Start()
    {
        myButton.onClick.AddListener(() => ClickCell());
    }

    void ClickCell()
    {
        myIndex.ClickCell(myCol);
    }

    /// <summary>
    /// Turns off the button, so ClickCell never runs on a hidden cell that has no index or
    /// collectible.
    /// </summary>
    public void SetEmptyCell()
    {
        print("SetEmpty");
        treasureImage.sprite = emptyTreasure;
        background.sprite = emptyBG;

        myButton.interactable = false;

        nameText.text = "????";
    }
}
