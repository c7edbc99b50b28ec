using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset holding the owned dogs, so every scene sees the same list. A dog's index is its place in
/// shibas.
/// </summary>
[CreateAssetMenu(menuName = "ShibasManager")]
public class ShibasManager : ScriptableObject
{
    public List<ShibaStats> shibas = new List<ShibaStats>();

    [SerializeField] ActionCostData actionData;
    [SerializeField] GeneralData g_data;

    const int maxLevel = 3;

    /// <summary>
    /// During the tutorial the first dog is the tutorial one and the second comes from the tool's
    /// second-dog list; otherwise the class is a random one not owned yet.
    /// </summary>
    public void CreateShiba()
    {
        ShibaCreationTool creationTool = GetCreationTool();
        ShibaStats newShiba;

        if (g_data.tutoActive && shibas.Count == 0)
        {
            newShiba = creationTool.CreateTutorialShiba();
        }
        else if (g_data.tutoActive && shibas.Count == 1)
        {
            newShiba = creationTool.CreateSecondShiba();
        }
        else
        {
            newShiba = creationTool.CreateShiba();
        }

        if (newShiba != null)
        {
            newShiba.index = shibas.Count;
            shibas.Add(newShiba);
        }
    }

    public List<ShibaClasses.Classes> GetUntakenClasses()
    {
        return GetCreationTool().GetUntakenClasses();
    }

    ShibaCreationTool GetCreationTool()
    {
        ShibaCreationTool creationTool = new ShibaCreationTool();
        creationTool.SetShibasTaken(shibas);
        return creationTool;
    }

    public void ModifyStatus(ref int index, ShibaStatus.Status status)
    {
        shibas[index].myStatus = status;
    }

    /// <summary>
    /// Reaching the level's maximum power levels the dog up, keeping the power left over, and its
    /// look follows the new level. At the last level the power stops at the maximum.
    /// </summary>
    public void IncreasePowerToShiba(ref int index, int power)
    {
        ShibaStats shiba = shibas[index];
        shiba.power += power;
        int maxPower = actionData.GetMaxPowerToLevel(ref shiba.level);

        if (shiba.power >= maxPower)
        {
            if (shiba.level < maxLevel)
            {
                shiba.power -= maxPower;
                shiba.level++;
                shiba.fakeLevel = shiba.level;
                shiba.UpdatePrefab();
            }
            else
            {
                shiba.power = maxPower;
            }
        }
    }

    /// <summary>
    /// Returns -1 when no owned dog has that class.
    /// </summary>
    public int GetShibaLevelFromClass(ShibaClasses.Classes shibaClass)
    {
        foreach (ShibaStats shiba in shibas)
        {
            if (shiba.myClass == shibaClass)
            {
                return shiba.level;
            }
        }
        return -1;
    }
}
