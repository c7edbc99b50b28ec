using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One portrait pop of PopCentral; id is what StopPop looks for.
/// </summary>
public class PopShiba : MonoBehaviour
{
    public int id;
    public GameObject shiba;
    public Sprite shibaSprite;
    public Image shibaImage;

    void OnEnable()
    {
        shibaImage.sprite = shibaSprite;
    }
}
