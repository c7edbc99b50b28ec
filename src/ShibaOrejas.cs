/*
 * Asset table that gives a yes or no flag for each pair of shiba class and level.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ShibaOrejas")]
public class ShibaOrejas : ScriptableObject
{
    [System.Serializable]
    public class ShibaOrejasStructure
    {
        public ShibaClasses.Classes shibaClass;
        public int level;
        public bool oreja;
    }

    [SerializeField] private ShibaOrejasStructure[] shibas;
    public bool GetShibaOreja(ShibaClasses.Classes shibaClass, ref int shibaLevel)
    {

        // Linear search where the first matching entry wins. A pair missing from the table logs an
        // error and returns false.
        for (int i = 0; i < shibas.Length; i++)
        {
            if (shibaClass == shibas[i].shibaClass && shibaLevel == shibas[i].level)
            {
                return shibas[i].oreja;
            }
        }

        Debug.LogError("No encontramos su orejo");
        return false;
    }
}
