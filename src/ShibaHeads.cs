/*
 * Asset that holds a head sprite array for each shiba class and returns the one for a given class
 * and level. Each array is indexed by level minus one, so level 1 is the first sprite.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ShibaHeads")]
public class ShibaHeads : ScriptableObject
{

    [SerializeField] private Sprite rangerHead;
    [SerializeField] private Sprite[] s_kungFu;
    [SerializeField] private Sprite[] s_samurai;
    [SerializeField] private Sprite[] s_pilotoMecha;
    [SerializeField] private Sprite[] s_dona;
    [SerializeField] private Sprite[] s_abeja;
    [SerializeField] private Sprite[] s_estrella;
    [SerializeField] private Sprite[] s_aerobics;
    [SerializeField] private Sprite[] s_ranger;
    [SerializeField] private Sprite[] s_marino;
    [SerializeField] private Sprite[] s_magicalGirl;
    [SerializeField] private Sprite[] s_luchador;
    [SerializeField] private Sprite[] s_mariachi;

    /// <summary>
    /// fakeLevel is passed by ref but only read. Samurai with fakeLevel 3 returns s_samurai[2]. A
    /// fakeLevel of 0, or one above the array's length, throws an index exception.
    /// </summary>
    public Sprite GetHead(ShibaClasses.Classes shibaClass, ref int fakeLevel)
    {
        switch(shibaClass)
        {
            case ShibaClasses.Classes.KungFu:
                return s_kungFu[fakeLevel-1];
            case ShibaClasses.Classes.Samurai:
                return s_samurai[fakeLevel-1];
            case ShibaClasses.Classes.Mecha:
                return s_pilotoMecha[fakeLevel-1];
            case ShibaClasses.Classes.Dona:
                return s_dona[fakeLevel-1];
            case ShibaClasses.Classes.Abeja:
                return s_abeja[fakeLevel-1];
            case ShibaClasses.Classes.Estrella:
                return s_estrella[fakeLevel-1];
            case ShibaClasses.Classes.Aerobics:
                return s_aerobics[fakeLevel-1];
            case ShibaClasses.Classes.Ranger:
                return s_ranger[fakeLevel-1];
            case ShibaClasses.Classes.Marino:
                return s_marino[fakeLevel-1];
            case ShibaClasses.Classes.MagicalGirl:
                return s_magicalGirl[fakeLevel-1];
            case ShibaClasses.Classes.Luchador:
                return s_luchador[fakeLevel-1];
            case ShibaClasses.Classes.Mariachi:
                return s_mariachi[fakeLevel-1];
            default:
                // A class without a case, such as DOGUINHO, logs an error and gets the first kung
                // fu head instead of null.
                Debug.LogError("No shiba head: level " + fakeLevel +  " shibaclass " + shibaClass);
                return s_kungFu[0];
        }
    }
}
