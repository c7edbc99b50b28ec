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
        if (Tittles[LanguageWizard.GetCurrentLanguageID()] != null)
        {
            picture.sprite = Tittles[LanguageWizard.GetCurrentLanguageID()];
        }
        else
        {
            picture.enabled = false;
        }
    }
}
