/*
 * Each time the object is enabled, sets every listed image to the head for myClass at the shiba's
 * current level, or to the locked sprite when that class's level comes back as -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadTreasure : MonoBehaviour
{
    public ShibaClasses.Classes myClass;
    public ShibaHeads shibaHeads;
    public Image[] myRenderers;

    public Sprite lockedHead;

    void OnEnable()
    {

        int level = UIManager.Instance.shibaM.GetShibaLevelFromClass(myClass);
        foreach (var image in myRenderers)
        {
            if (level != -1)
            {
                // The level is passed by ref, so any value GetHead leaves in it is what the next
                // image in the loop receives.
                Sprite head = shibaHeads.GetHead(myClass, ref level);
                image.sprite = head;
            }
            else
            {
                image.sprite = lockedHead;
            }

        }
    }

}
