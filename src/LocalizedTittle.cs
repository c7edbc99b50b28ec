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
        if (Tittles[0] != null)
        {
            picture.sprite = Tittles[0];
        }
        else
        {
            picture.enabled = false;
        }
    }
}
