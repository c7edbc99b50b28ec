/*
 * One page of the trophy case. It collects the TreasureButtons under its parent and, on enable,
 * reveals those whose trophy is among the visible collectibles, adding each reveal to the
 * scroller's count.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrophyCase : MonoBehaviour
{
    public UIManager uiManager;
    public Transform treasureParent;
    public TreasureScroller myScroller;

    List<TreasureButton> treasures;

    /// <summary>
    /// Only grandchildren of treasureParent are checked for a TreasureButton, so buttons must sit
    /// one level inside a child.
    /// </summary>
    public void SetupCase()
    {
        treasures = new List<TreasureButton>();

        foreach (Transform child in treasureParent)
        {
            foreach (Transform treasure in child)
            {
                if (treasure.GetComponent<TreasureButton>() != null)
                {
                    treasures.Add(treasure.GetComponent<TreasureButton>());
                }
            }
        }
    }

    void OnEnable()
    {
        // For each button, non-trophy collectibles are skipped and each non-matching trophy sets
        // the button hidden until a match reveals it and stops the scan. A button with no visible
        // trophies at all is never toggled.
        foreach (var treasure in treasures)
        {
            foreach (var collectible in uiManager.ReturnVisibleCollectibles())
            {
                if (collectible.collectibleType == Collectible.CollectibleType.Trophy)
                {
                    if (treasure.myCollectible == collectible)
                    {
                        myScroller.unlockedcollectibles++;
                        myScroller.UpdateTotalText();
                        treasure.ToggleCollectible(true);
                        break;
                    }
                    else
                    {
                        treasure.ToggleCollectible(false);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Compares references against each button's collectible. It returns false before SetupCase has
    /// built the list.
    /// </summary>
    public bool HasCollectible(Collectible col)
    {
        foreach (var it in treasures)
        {
            if (it.myCollectible == col)
                return true;
        }

        return false;
    }
}
