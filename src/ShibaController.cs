using UnityEngine;

public class ShibaController : MonoBehaviour
{
    // Never null, as Unity's serializer leaves it, so the dog's OnEnable can read it before Room
    // hands over the real stats.
    public ShibaStats stats = new ShibaStats(ShibaClasses.Classes.None, "");
}
