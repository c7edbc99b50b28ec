using System;

/// <summary>
/// One dog. myName and myDescription are keys of the Dogs table (LanguageWizard.GetDogText).
/// </summary>
[Serializable]
public class ShibaStats
{
    public int index;
    public string myName;
    public string myDescription;
    public int level;
    public int fakeLevel;
    public int power;
    public ShibaClasses.Classes myClass;
    public ShibaStatus.Status myStatus;
    public string prefabPath;

    public ShibaStats(ShibaClasses.Classes shibaClass, string path)
    {
        myClass = shibaClass;
        prefabPath = path;
        myName = "Dog_" + shibaClass + "_Name";
        myDescription = "Dog_" + shibaClass + "_Desc";
        level = 1;
        fakeLevel = 1;
        power = 0;
        myStatus = ShibaStatus.Status.Bored;
    }

    /// <summary>
    /// Points the prefab path at the look chosen by fakeLevel, as ShibaCreationTool names it.
    /// </summary>
    public void UpdatePrefab()
    {
        prefabPath = "Shibas/Shiba_" + myClass + "_" + fakeLevel;
    }
}
