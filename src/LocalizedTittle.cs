/*
 * One second after start, shows the sprite in Tittles at the current language's ID, or hides the
 * picture when that slot is empty.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedTittle : MonoBehaviour
{
    public Image picture;
    public Sprite[] Tittles;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        DrawTittle();
    }

    private void DrawTittle()
    {
        // Tittles needs an entry for every ID that GetCurrentLanguageID can return.
        Sprite tittle = Tittles[LanguageWizard.GetCurrentLanguageID()];
        if (tittle != null)
        {
            picture.sprite = tittle;
        }
        else
        {
            picture.enabled = false;
        }
    }
}
