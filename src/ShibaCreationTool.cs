/*
 * Tracks which shiba classes are still free and hands out ShibaStats for them, moving each chosen
 * class from the untaken list to the taken list. The constructor fills the untaken list,
 * SetShibasTaken removes classes already owned, and CreateShiba then picks randomly from what
 * remains. CreateSecondShiba and CreateTutorialShiba use a fixed set or a fixed class instead, and
 * each creation builds its resource path from the class name.
 */
using System.Collections.Generic;
using UnityEngine;
using static ShibaClasses;
public class ShibaCreationTool
{
    private List<ShibaClasses.Classes> untakenShibasClass = new List<ShibaClasses.Classes>();
    private List<ShibaClasses.Classes> takenShibasClass = new List<ShibaClasses.Classes>();
    public ShibaCreationTool()
    {
        int classesCount = System.Enum.GetNames(typeof(ShibaClasses.Classes)).Length;
        // Starting at 1 leaves the enum's first value out, which relies on the values running
        // contiguously from 0.
        for (int i = 1; i < classesCount; i++)
        {
            untakenShibasClass.Add((ShibaClasses.Classes)i);
        }
    }
    public void SetShibasTaken(List<ShibaStats> shibasTaken)
    {
        for (int i = 0; i < shibasTaken.Count; i++)
        {
            takenShibasClass.Add(shibasTaken[i].myClass);
            // Remove drops only the first match and does nothing if the class is already absent,
            // so duplicate input leaves repeats in the taken list.
            untakenShibasClass.Remove(shibasTaken[i].myClass);
        }
    }
    public ShibaStats CreateShiba()
    {
        if (untakenShibasClass.Count > 0)
        {
            //shiba 1
            ShibaClasses.Classes shiba1Class;
            // The integer overload excludes the upper bound, so with 3 untaken classes the index
            // is 0, 1 or 2.
            int rand1 = Random.Range(0, untakenShibasClass.Count);
            Debug.Log("ShibaClassRand " + untakenShibasClass[rand1]);
            shiba1Class = untakenShibasClass[rand1];
            string path1 = GetShibaPrefabPath(shiba1Class);
            GameObject shiba1 = Resources.Load<GameObject>(path1);
            ShibaStats shiba1Stats = new ShibaStats(shiba1Class, path1);
            Debug.Log(path1);
            takenShibasClass.Add(shiba1Class);
            untakenShibasClass.Remove(shiba1Class);
            return shiba1Stats;
        }
        else
        {
            Debug.LogError("NO MORE SHIBUS");
            // Callers get null once every class has been handed out.
            return null;
        }
    }

    public ShibaStats CreateSecondShiba()
    {
        // Picks from five classes whether or not they are already taken, so the taken list can
        // gain a duplicate.
        int random = Random.Range(0, 5);
        ShibaClasses.Classes shibaClass = ShibaClasses.Classes.Marino;
        switch (random)
        {
            case 0:
                shibaClass = ShibaClasses.Classes.Aerobics;
                break;
            case 1:
                shibaClass = ShibaClasses.Classes.Luchador;
                break;
            case 2:
                shibaClass = ShibaClasses.Classes.MagicalGirl;
                break;
            case 3:
                shibaClass = ShibaClasses.Classes.Mariachi;
                break;
            case 4:
                shibaClass = ShibaClasses.Classes.Marino;
                break;
        }
        string path1 = GetShibaPrefabPath(shibaClass);
        GameObject shiba1 = Resources.Load<GameObject>(path1);
        ShibaStats shiba1Stats = new ShibaStats(shibaClass, path1);
        Debug.Log(path1);
        takenShibasClass.Add(shibaClass);
        untakenShibasClass.Remove(shibaClass);
        return shiba1Stats;
    }
    
    public ShibaStats CreateTutorialShiba()
    {
        ShibaClasses.Classes shibaClass = ShibaClasses.Classes.Ranger;
        string path1 = GetShibaPrefabPath(shibaClass);
        GameObject shiba1 = Resources.Load<GameObject>(path1);
        ShibaStats shiba1Stats = new ShibaStats(shibaClass, path1);
        Debug.Log(path1);
        takenShibasClass.Add(shibaClass);
        untakenShibasClass.Remove(shibaClass);
        return shiba1Stats;
    }

    string GetShibaPrefabPath(ShibaClasses.Classes shibaClass)
    {
        // For Ranger this yields "Shibas/Shiba_Ranger_1", loaded relative to a Resources folder.
        return "Shibas/Shiba_" + shibaClass.ToString() + "_" + 1;
    }
    public List<ShibaClasses.Classes> GetUntakenClasses()
    {
        // Returns the live list rather than a copy, so changes by the caller affect later picks.
        return untakenShibasClass;
    }
}
