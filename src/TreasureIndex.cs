/*
 * Builds a paged grid of collectible cells inside a horizontal scroll snap. The grid uses three
 * cells per row and three rows per page. Discovered treasures are laid out first, then hidden
 * placeholders, and the last row and page are padded with empty cells. UpdateIndex supplies the
 * lists, and the next OnEnable rebuilds the pages after a short delay. The left and right buttons
 * track the current page, and a cell click opens TreasurePop. From there, Search moves the camera
 * to the collectible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

public class TreasureIndex : MonoBehaviour
{
    List<Collectible> myTreasures;
    List<Collectible> myHiddenTreasures;
    /// <summary>
    /// currentIndex is the page shown. pageCount is the number of pages made by the last rebuild.
    /// </summary>
    int currentIndex;
    int pageCount;

    public Transform treasureParent;
    public GameObject rowContainer;
    public GameObject treasureCell;
    public GameObject emptyCell;
    public GameObject menuContainer;
    public UIManager uiManager;
    public PopUp myPop;

    GameObject currentRow; GameObject currentContainer;

    public HorizontalScrollSnap scrollSnap;
    public TreasurePop tPop;
    [SerializeField]
    Button leftButton; [SerializeField]
    Button RightButton;

    /// <summary>
    /// Only stores the lists. Nothing is rebuilt until the next OnEnable, and both lists must be
    /// non-null by then because the rebuild reads their Count.
    /// </summary>
    public void UpdateIndex(List<Collectible> treasures, List<Collectible> hiddenTreasures)
    {
        myTreasures = treasures;
        myHiddenTreasures = hiddenTreasures;
    }

    void OnEnable()
    {
        // SetButtons below still sees the pageCount of the previous build, because the rebuild
        // waits 0.1 s first; the rebuild sets the buttons again.
        currentIndex = 0;
        StartCoroutine(UpdateIndexCoroutine(myTreasures, myHiddenTreasures));
        tPop.gameObject.SetActive(false);
        SetButtons();
    }

    /// <summary>
    /// Worked example with 7 treasures and 4 hidden ones, 11 cells in all. Rows start at cells 0,
    /// 3, 6 and 9, giving 4 rows. Pages start at rows 0 and 3, giving pageCount 2. Padding then
    /// adds 1 empty cell (11 % 3 = 2) and 2 empty rows (4 % 3 = 1).
    /// </summary>
    IEnumerator UpdateIndexCoroutine(List<Collectible> treasures, List<Collectible> hiddenTreasures)
    {
        yield return new WaitForSeconds(0.1f);
        // Pages from the previous build are detached from the scroll snap and destroyed before new
        // ones are added.
        scrollSnap.RemoveAllChildren(out GameObject[] removed);

        foreach (var remove in removed)
        {
            Destroy(remove);
        }
        pageCount = 0;
        int countCell = 0;
        int countRow = 0;
        if (treasures.Count > 0)
            for (; countCell < treasures.Count; countCell++)
            {
                if (countCell % 3 == 0)
                {

                    if (countRow % 3 == 0)
                    {
                        AddContainer();
                        pageCount++;
                    }

                    AddRow();
                    countRow++;
                }

                AddCell(treasures[countCell]);
            }


        if (hiddenTreasures.Count > 0)
            for (; countCell - treasures.Count < hiddenTreasures.Count; countCell++)
            {
                if (countCell % 3 == 0)
                {

                    if (countRow % 3 == 0)
                    {
                        AddContainer();
                        pageCount++;
                    }

                    AddRow();
                    countRow++;
                }

                AddHiddenCell();
            }

        //Fill up
        if (countCell % 3 == 1)
        {
            AddEmptyCell();
            AddEmptyCell();
        }
        else if (countCell % 3 == 2)
        {
            AddEmptyCell();
        }

        if (countRow % 3 == 1)
        {
            AddEmptyRow();
            AddEmptyRow();
        }
        else if (countRow % 3 == 2)
        {
            AddEmptyRow();
        }

        // Deactivating and reactivating the scroll snap's object runs its components' OnDisable
        // and OnEnable again over the new pages.
        scrollSnap.gameObject.SetActive(false);
        scrollSnap.gameObject.SetActive(true);
        SetButtons();
    }

    /// <summary>
    /// Goes into currentContainer, the last page created. It therefore needs at least one
    /// AddContainer call beforehand.
    /// </summary>
    public void AddEmptyRow()
    {
        currentRow = Instantiate(rowContainer);
        currentRow.transform.SetParent(currentContainer.transform);
        currentRow.transform.localScale = Vector3.one;
        AddEmptyCell();
        AddEmptyCell();
        AddEmptyCell();
    }

    public void AddEmptyCell()
    {
        GameObject cell = Instantiate(emptyCell);
        cell.transform.SetParent(currentRow.transform);
        cell.transform.localScale = Vector3.one;
    }

    public void AddHiddenCell()
    {
        GameObject newCell = Instantiate(treasureCell);
        // The cell gets no myIndex because SetEmptyCell disables its button.
        newCell.GetComponent<TreasureCell>().SetEmptyCell();
        newCell.transform.SetParent(currentRow.transform);
        newCell.transform.localScale = Vector3.one;
    }

    void AddContainer()
    {
        currentContainer = Instantiate(menuContainer);
        currentContainer.transform.SetParent(treasureParent);
        currentContainer.transform.localScale = Vector3.one;

        scrollSnap.AddChild(currentContainer);
    }

    void AddRow()
    {
        currentRow = Instantiate(rowContainer);
        currentRow.transform.SetParent(currentContainer.transform);
        currentRow.transform.localScale = Vector3.one;
    }

    void AddCell(Collectible col)
    {
        GameObject newCell = Instantiate(treasureCell);
        TreasureCell tC = newCell.GetComponent<TreasureCell>();
        // myIndex is set so the cell's click can reach ClickCell on this index.
        tC.myIndex = this;
        newCell.transform.SetParent(currentRow.transform);
        newCell.transform.localScale = Vector3.one;

        tC.SetInfo(col);
    }

    public void ClickCell(Collectible col)
    {
        tPop.SetInfo(col, this);
        tPop.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reached from TreasurePop.Search once a collectible has been chosen.
    /// </summary>
    public void SearchCol(Collectible col)
    {
        uiManager.MoveCameraCollectible(true, col, false);
        myPop.HidePop();
    }

    public void NextPage()
    {
        scrollSnap.NextScreen();
        // The index is read back from the scroll snap after the move rather than incremented, so
        // it matches the page actually shown.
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

    /// <summary>
    /// With pageCount 1 both buttons end up disabled. With pageCount 3 and page 1 both are enabled.
    /// </summary>
    void SetButtons()
    {
        if (currentIndex == 0)
        {
            leftButton.interactable = false;
            RightButton.interactable = pageCount > 1;
        }
        else if (currentIndex == pageCount - 1)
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
        // Escape closes the treasure popup if it is open. Otherwise it closes this panel and
        // toggles the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (tPop.gameObject.activeSelf)
            {
                tPop.HidePop();
            }
            else
            {
                myPop.HidePop();
                uiManager.ToggleMainMenu();
            }
        }
    }
}
