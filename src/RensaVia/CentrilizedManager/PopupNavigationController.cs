/*
 * Keeps a stack of open popups and a list of reusable ones. GetPopup takes a matching item out of
 * the list, or instantiates a prefab from the Popups resource folder and marks it disposable.
 * PushNavigationItem saves the current top and opens the new item; PopNavigationItem closes the
 * top, returns a cached item to the list and reopens the item below. A cached item is in the list
 * only while it is not in use. Escape pops the stack, or shows an exit confirmation when the stack
 * is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
  public sealed class PopupNavigationController : HyperToolManager
  {
    [SerializeField]
    private List<NavigationItem> _cachedPopups;
    [SerializeField]
    private Stack<NavigationItem> _navigationStack = new Stack<NavigationItem>();
    private const string PopupPath = "Popups/";
    private Canvas _canv;

    public override void Init()
    {
      // Every serialized popup is marked Cached and given this controller, so closing returns it
      // to the list instead of destroying it.
      for (int index = 0; index < this._cachedPopups.Count; ++index)
      {
        this._cachedPopups[index].memoryType = MemoryPopupType.Cached;
        this._cachedPopups[index].controller = this;
      }
      this._canv = Object.FindObjectOfType<Canvas>();
    }

    private void Update()
    {
      if (!Input.GetKeyDown(KeyCode.Escape))
        return;
      // With nothing open, Escape asks for confirmation: accepting quits the application, and
      // cancelling pops the confirmation itself.
      if (this._navigationStack.Count <= 0)
      {
        ConfirmationPopup popup = this.GetPopup<ConfirmationPopup>("AppExitPopup") as ConfirmationPopup;
        if (popup == null)
          return;
        popup.SetOnAccept(new NavigationItem.OpenCloseEvent(Application.Quit));
        popup.SetOnCancel(new NavigationItem.OpenCloseEvent(this.PopNavigationItem));
        this.PushNavigationItem(popup);
      }
      else
        this.PopNavigationItem();
    }

    public NavigationItem GetPopup<T>() where T : NavigationItem
    {
      // The match is on the exact runtime type, so a subclass of T does not count; the first match
      // leaves the list while it is in use.
      int index = this._cachedPopups.FindIndex(x => x.GetType() == typeof (T));
      if (index != -1)
      {
        T cachedPopup = (T) this._cachedPopups[index];
        this._cachedPopups.Remove(cachedPopup);
        cachedPopup.gameObject.SetActive(true);
        return cachedPopup;
      }
      // The prefab name is the last segment of the full type name: a type A.B.ExitPopup loads
      // Popups/ExitPopup.
      string[] typeNameParts = typeof (T).ToString().Split('.');
      GameObject gameObject = Object.Instantiate(Resources.Load(string.Format("{0}{1}", PopupPath, typeNameParts[typeNameParts.Length - 1]))) as GameObject;
      if (gameObject == null)
        return null;
      gameObject.transform.SetParent(this.transform, false);
      T component = gameObject.GetComponent<T>();
      component.memoryType = MemoryPopupType.Disposable;
      component.controller = this;
      component.gameObject.SetActive(true);
      return component;
    }

    public NavigationItem GetPopup<T>(string gameObjectName) where T : NavigationItem
    {
      // Also requires the GameObject name, so several cached popups of one type can be told apart;
      // on a miss the name is the resource path.
      int index = this._cachedPopups.FindIndex(x => x.GetType() == typeof (T) && x.gameObject.name == gameObjectName);
      if (index != -1)
      {
        T cachedPopup = (T) this._cachedPopups[index];
        this._cachedPopups.Remove(cachedPopup);
        cachedPopup.gameObject.SetActive(true);
        return cachedPopup;
      }
      GameObject gameObject = Object.Instantiate(Resources.Load(string.Format("{0}{1}", PopupPath, gameObjectName))) as GameObject;
      if (gameObject == null)
        return null;
      gameObject.transform.SetParent(this.transform, false);
      T component = gameObject.GetComponent<T>();
      component.memoryType = MemoryPopupType.Disposable;
      component.controller = this;
      component.gameObject.SetActive(true);
      return component;
    }

    public void PushNavigationItem(NavigationItem item)
    {
      // The current top is saved, not closed, so it stays on the stack, hidden, until ReOpen.
      if (this._navigationStack.Count > 0)
        this._navigationStack.Peek().Save();
      this._navigationStack.Push(item);
      item.Open();
    }

    public void PopNavigationItem()
    {
      // Does nothing while the top is still animating, so repeated Escape presses cannot pop in
      // mid-transition.
      if (this._navigationStack.Count <= 0 || this._navigationStack.Peek().animating)
        return;
      NavigationItem navigationItem = this._navigationStack.Pop();
      if (navigationItem.memoryType == MemoryPopupType.Cached && !this._cachedPopups.Contains(navigationItem))
        this._cachedPopups.Add(navigationItem);
      navigationItem.Close();
      if (this._navigationStack.Count <= 0)
        return;
      this._navigationStack.Peek().ReOpen();
    }

    public void CloseAll()
    {
      // Only the first popped item, the top one, plays its close animation, and a disposable one
      // goes at its end. The rest are cached or destroyed directly.
      int poppedCount = 0;
      while (this._navigationStack.Count > 0)
      {
        NavigationItem navigationItem = this._navigationStack.Pop();
        if (poppedCount == 0)
          navigationItem.Close();
        // Items below the top that do not go back into the list are destroyed at once, with no
        // animation.
        if (navigationItem.memoryType == MemoryPopupType.Cached && !this._cachedPopups.Contains(navigationItem))
          this._cachedPopups.Add(navigationItem);
        else if (poppedCount != 0)
          Object.Destroy(navigationItem.gameObject);
        ++poppedCount;
      }
    }
  }
}
