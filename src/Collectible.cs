/*
 * Describes one collectible asset: its text, preview sprite, class and kind. It also holds two
 * lists used when it acts as a container for tennis-ball sequence items. s_collectiblesTennis is
 * the full set, and s_collectiblesHidden holds the ones not yet handed out.
 */
using System.Collections.Generic;
using UnityEngine;
using Helpers;
[System.Serializable]
[CreateAssetMenu(menuName = "Collectibles/Collectible")]
public class Collectible : ScriptableObject
{

    public string idName;
    public string path;
    public string c_name;
    public string c_description;

    public CollectibleType collectibleType;
    public ShibaClasses.Classes shibaClass;
    [SerializeField] private Sprite c_previewSprite;

    [SerializeField]
    private int c_id;
    public TennisType tennisType;
    public List<Collectible> s_collectiblesTennis = new List<Collectible>();
    public List<Collectible> s_collectiblesHidden = new List<Collectible>();
    [System.Serializable]
    public class CollectibleJsonValues
    {
        public int id;
        public string name;
        public string description;
        public string versionString = "0.1";

    }
    public enum CollectibleType
    {
        Normal, Sequence, Trophy
    }
    public enum TennisType
    {
        Normal,Tennis
    }
    private JsonReader jsonReader;
    private string jsonText;

    public void Init() {
    }

    private void OnEnable()
    {
        // idName mirrors the asset name and is the key used when saving and restoring which
        // collectibles are visible.
        idName = name;
    }

    public string GetName()
    {
        return c_name;
    }    

    public string GetDescription()
    {
        return c_description;
    }
    


    public Sprite GetPreviewSprite() {
        return c_previewSprite;
    }

    /// <summary>
    /// Hands out hidden items in list order, removing each one from the list, and returns null once
    /// the list is empty.
    /// </summary>
    public Collectible GetSequenceCollectible()
    {
        if (s_collectiblesHidden.Count > 0) {
            Collectible c = s_collectiblesHidden[0];
            s_collectiblesHidden.Remove(c);
            return c;
        }
        else
        {
            return null;
        }
    }

}
