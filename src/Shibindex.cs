/*
 * Paged grid of owned and locked shibas. UpdateIndex only stores the lists, and the grid is
 * rebuilt from them each time the object is enabled, so the lists must be set before it is shown.
 * The rebuild removes the old pages and lays out owned shibas and then placeholders, three to a
 * row and two rows to a page, padding the last row. The arrows and drag-ends keep currentIndex in
 * step with the scroll snap and enable only the directions that exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Shibindex : MonoBehaviour
{
    bool firstTime = true;

    public Transform dogParent;
    public GameObject rowContainer;
    public GameObject dogCell;
    public GameObject emptyCell;
    public GameObject menuContainer;
    protected GameObject currentRow;
    public UIManager uiManager;

    PopUp myPop;
    GameObject currentContainer;
    List<ShibaStats> myStats;
    List<ShibaClasses.Classes> myHiddenShibas;

    /// <summary>
    /// currentIndex is the page the scroll snap shows, and pageCount is the number of pages the
    /// last rebuild made.
    /// </summary>
    int currentIndex;
    int pageCount;

    [SerializeField] private Button leftButton;
    [SerializeField] private Button RightButton;

    public MenuDetailShiba shibaDetail;

    public UnityEngine.UI.Extensions.HorizontalScrollSnap scrollSnap;

    void Start()
    {
        myPop = GetComponent<PopUp>();

    }

    /// <summary>
    /// The page count is reset here and rebuilt by the coroutine, which sets the buttons again once
    /// the pages are built.
    /// </summary>
    void OnEnable()
    {
        currentIndex = 0;
        pageCount = 0;
        SetButtons();
        StartCoroutine(UpdateIndexCoroutine(myStats, myHiddenShibas));
    }

    public virtual void UpdateIndex(List<ShibaStats> stats, List<ShibaClasses.Classes> hiddenShibas)
    {
        myStats = stats;
        myHiddenShibas = hiddenShibas;
    }

    IEnumerator UpdateIndexCoroutine(List<ShibaStats> stats, List<ShibaClasses.Classes> hiddenShibas)
    {
        // Waits briefly, then removes the old pages from the scroll snap and destroys them before
        // any new page is added.
        yield return new WaitForSeconds(0.1f);
        GameObject[] oldPages;
        scrollSnap.RemoveAllChildren(out oldPages);
        foreach (GameObject g in oldPages)
        {
            Destroy(g);
        }
        int index = 0;
        int numRow = 0;
        if (stats.Count > 0)
        {
            while(index < stats.Count)
            {
                // A new row starts at every third cell, and a new page at every even row. With 7
                // owned and 4 hidden, rows start at cells 0, 3, 6 and 9, and pages at rows 0 and
                // 2, so pageCount is 2.
                if (index % 3 == 0)
                {
                    if(numRow % 2 == 0){
                        AddContainer();
                        pageCount++;
                    }
                    AddRow();
                    numRow++;
                }
                AddCell(stats[index]);
                index++;
            }
        }

        if (hiddenShibas.Count > 0)
        {
            // index keeps counting past the owned shibas, so the hidden cells continue the same
            // row and page rather than starting new ones.
            while ((index-stats.Count) < hiddenShibas.Count)
            {
                if (index % 3 == 0)
                {
                    
                    if(numRow % 2 == 0){
                        AddContainer();
                        pageCount++;
                    }
                    AddRow();
                    numRow++;
                }
                AddHiddenCell();
                index++;
            }
        }

        // Pads the last row to three cells. In the example, index ends at 11 and 11 % 3 is 2, so
        // one empty cell is added; a multiple of 3 adds none.
        if (index % 3 == 1)
        {
            AddEmptyCell();
            AddEmptyCell();
        }
        else if (index % 3 == 2)
        {
            AddEmptyCell();
        }

        // Turning the scroll snap off and on again runs its disable and enable logic over the
        // rebuilt children.
        scrollSnap.gameObject.SetActive(false);
        scrollSnap.gameObject.SetActive(true);
        SetButtons();
    }

    void AddContainer()
    {

        currentContainer = Instantiate(menuContainer);
        currentContainer.transform.SetParent(dogParent);
        currentContainer.transform.localScale = Vector3.one;
        scrollSnap.AddChild(currentContainer);
    }

    protected virtual void AddRow()
    {
        currentRow = Instantiate(rowContainer);
        currentRow.transform.SetParent(currentContainer.transform);
        currentRow.transform.localScale = Vector3.one;
    }

    protected virtual void AddCell(ShibaStats stat)
    {
        GameObject myCell = Instantiate(dogCell);
        ShibaCell shibaCellComp = myCell.GetComponent<ShibaCell>();
        shibaCellComp.myIndex = this;
        shibaCellComp.SetInfo(stat);
        myCell.transform.SetParent(currentRow.transform);
        myCell.transform.localScale = Vector3.one;
    }

    public void AddEmptyCell()
    {
        GameObject myCell = Instantiate(emptyCell);
        myCell.transform.SetParent(currentRow.transform);
        myCell.transform.localScale = Vector3.one;
    }

    public void AddHiddenCell()
    {
        GameObject myCell = Instantiate(dogCell);
        ShibaCell shibaSingle = myCell.GetComponent<ShibaCell>();
        shibaSingle.SetEmptyCell();
        myCell.transform.SetParent(currentRow.transform);
        myCell.transform.localScale = Vector3.one;
    }

    public virtual void ClickCell(ShibaStats stat)
    {
        shibaDetail.SetInfo(stat);
        shibaDetail.gameObject.SetActive(true);
        myPop.HidePop();
    }

    public void NextPage()
    {
        scrollSnap.NextScreen();
        currentIndex = scrollSnap.CurrentPage;
        SetButtons();
    }

    public void PreviousPage()
    {
        scrollSnap.PreviousScreen();
        currentIndex = scrollSnap.CurrentPage;
        SetButtons();
    }

    public void EndDragScroll()
    {
        currentIndex = scrollSnap.CurrentPage;
        SetButtons();
    }

    void SetButtons()
    {
        // With one page both arrows are off, and the same holds while pageCount is still 0 during
        // a rebuild. With 3 pages, page 1 enables both arrows and page 2 enables only the left.
        if (currentIndex == 0)
        {
            leftButton.interactable = false;
            RightButton.interactable = pageCount > 1;
        }
        else if (currentIndex == pageCount-1)
        {
            leftButton.interactable = true;
            RightButton.interactable = false;
        }
        else
        {
            leftButton.interactable = true;
            RightButton.interactable = true;
        }
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            myPop.HidePop();
            uiManager.ToggleMainMenu();
        }
    }
}
