/*
 * Returns the cutscene object for a character class, taken from fields assigned on the asset.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ShibaCutscenes")]
public class ShibaCutscenes : ScriptableObject
{
    [SerializeField]
    private GameObject c_ranger;
    [SerializeField]
    private GameObject c_kungfu, c_samurai, c_estrella, c_dona, c_abeja, c_mecha, c_marino, c_sailor, c_lucha, c_mariachi, c_aerobics;

    public GameObject GetCutscene(ShibaClasses.Classes shibaClass) {
        switch (shibaClass) {
            case ShibaClasses.Classes.KungFu: return c_kungfu;
            case ShibaClasses.Classes.Samurai: return c_samurai;
            case ShibaClasses.Classes.Mecha: return c_mecha;
            case ShibaClasses.Classes.Dona: return c_dona;
            case ShibaClasses.Classes.Abeja: return c_abeja;
            case ShibaClasses.Classes.Estrella: return c_estrella;
            case ShibaClasses.Classes.Aerobics: return c_aerobics;
            case ShibaClasses.Classes.Ranger: return c_ranger;
            case ShibaClasses.Classes.Marino: return c_marino;
            // Field names do not all follow the enum: MagicalGirl uses c_sailor and Luchador uses
            // c_lucha.
            case ShibaClasses.Classes.MagicalGirl: return c_sailor;
            case ShibaClasses.Classes.Luchador: return c_lucha;
            case ShibaClasses.Classes.Mariachi: return c_mariachi;
            // Any class without its own case falls back to c_mariachi, the same object Mariachi
            // returns.
            default: return c_mariachi;
        }
    }
}
