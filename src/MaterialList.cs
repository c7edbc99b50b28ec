/*
 * Maps a class and level pair to its matFront or mat3Q material by a linear search of the
 * configured entries.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "MaterialList")]
public class MaterialList : ScriptableObject
{
    [SerializeField]
    private MatData[] matData;

    /// <summary>
    /// Returns the first entry whose class and level both match, or null when none does. fakeLevel
    /// is passed by ref but is only read.
    /// </summary>
    public Material GetMaterialFront(ShibaClasses.Classes shibaClass, ref int fakeLevel) {
        for (int i = 0; i < matData.Length; i++) {
            if (matData[i].shibaClass == shibaClass && matData[i].level == fakeLevel) {
                return matData[i].matFront;
            }
        }
        return null;
    }

    public Material GetMaterial3Q(ShibaClasses.Classes shibaClass, ref int fakeLevel) {
        for (int i = 0; i < matData.Length; i++) {
            if (matData[i].shibaClass == shibaClass && matData[i].level == fakeLevel) {
                return matData[i].mat3Q;
            }
        }
        return null;
    }

    [System.Serializable]
    public class MatData {
        public ShibaClasses.Classes shibaClass;
        public int level;

        public Material matFront;
        public Material mat3Q;
    }
}
