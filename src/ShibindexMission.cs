/*
 * Shibindex variant for choosing a shiba for one mission slot. SetRequirement stores the slot and
 * the minimum level before the grid is built. Owned cells are then disabled if busy or too low,
 * and a click hands the shiba to the brief panel for that slot.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ShibindexMission : Shibindex
{

    ShibaStats selectShiba;
    MissionStats missionStats;
    PopUp myPop;
    public MissionCell mCell;
    int selectingShiba;
    int requiredLevel;
    public BriefUI briefUI;

    void Awake()
    {
        myPop = GetComponent<PopUp>();

    }

    public void SetRequirement(int shibaIndex, int level)
    {
        selectingShiba = shibaIndex;
        requiredLevel = level;
    }

    public void SetupMissionCellInfo(MissionStats mStats)
    {
        missionStats = mStats;
    }

    protected override void AddCell(ShibaStats stat)
    {
        GameObject myCell = Instantiate(dogCell);
        ShibaCell shibaCellComp = myCell.GetComponent<ShibaCell>();
        shibaCellComp.myIndex = this;
        shibaCellComp.SetInfo(stat);
        // Both checks only disable the cell, so it stays clickable only when it passes both.
        shibaCellComp.CheckAvailable();
        myCell.transform.SetParent(currentRow.transform);
        myCell.transform.localScale = Vector3.one;
        shibaCellComp.MeetRequirement(requiredLevel);
    }

    public override void ClickCell(ShibaStats stat)
    {
        briefUI.SetupInfoShiba(selectingShiba, stat);
        myPop.HidePop();
    }


}
