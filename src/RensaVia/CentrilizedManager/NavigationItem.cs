/*
 * Base behaviour for a popup that a navigation stack shows and hides, using an optional
 * CanvasGroup and the animator states "open" and "close". The animating flag is raised when Open,
 * Close or ReOpen starts an animation, and the matching end method clears it. Save plays the close
 * animation with itemSaved set, so the end of that animation only hides the item. Close clears
 * itemSaved, so the end of its animation destroys a disposable item or deactivates one that is not
 * disposable. Each open and close callback runs once and is then dropped.
 */
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
  public abstract class NavigationItem : MonoBehaviour
  {
    /// <summary>
    /// The controller sets this when it hands the item out: Cached for items from its list,
    /// Disposable for ones instantiated from resources. It decides whether the end of closing
    /// destroys the item.
    /// </summary>
    public MemoryPopupType memoryType;
    [HideInInspector]
    public PopupNavigationController controller;
    [HideInInspector]
    public bool animating;
    private RectTransform _rectTransform;
    private Animator _animator;
    private NavigationItem.OpenCloseEvent _onOpenCallback;
    private NavigationItem.OpenCloseEvent _onCloseCallback;
    private int _openHash;
    private int _closeHash;
    private CanvasGroup _canvasGroup;
    /// <summary>
    /// True while a newer item covers this one; OnCloseAnimationEnds then hides it but neither
    /// deactivates it nor runs the close callback.
    /// </summary>
    protected bool itemSaved;

    public delegate void OpenCloseEvent();

    protected void Awake()
    {
      this._rectTransform = this.GetComponent<RectTransform>();
      this._animator = this.GetComponent<Animator>();
      this._openHash = Animator.StringToHash("open");
      this._closeHash = Animator.StringToHash("close");
      this._canvasGroup = this.GetComponent<CanvasGroup>();
      this.itemSaved = false;
      // Without a CanvasGroup the item is never faded; with one it starts invisible and ignores
      // input until Open or ReOpen.
      if (!this._canvasGroup)
        return;
      this._canvasGroup.alpha = 0.0f;
      this._canvasGroup.interactable = false;
      this._canvasGroup.blocksRaycasts = false;
    }

    protected virtual void OnEnable()
    {
      // Each enable clears animating and hands this item to every open and close link behaviour on
      // the animator, which happens again whenever GetPopup reactivates a cached item.
      if (!this._animator)
        return;
      this.animating = false;
      foreach (NavItemOpenLink behaviour in this._animator.GetBehaviours<NavItemOpenLink>())
        behaviour.SetNavItem(this);
      foreach (NavItemCloseLink behaviour in this._animator.GetBehaviours<NavItemCloseLink>())
        behaviour.SetNavItem(this);
    }

    protected virtual void Start()
    {
      // An item pushed before its first Start is already opening and stays on.
      if (!this.animating)
        this.gameObject.SetActive(false);
    }

    public void SetOpenCloseCallbacks(NavigationItem.OpenCloseEvent onOpen, NavigationItem.OpenCloseEvent onClose)
    {
      this._onOpenCallback = onOpen;
      this._onCloseCallback = onClose;
    }

    public virtual void Open()
    {
      // As the last sibling it draws above the other popups under the same parent; the CanvasGroup
      // is shown before the animation starts.
      this.transform.SetAsLastSibling();
      if (this._canvasGroup)
      {
        this._canvasGroup.alpha = 1f;
        this._canvasGroup.interactable = true;
        this._canvasGroup.blocksRaycasts = true;
      }
      if (this._animator)
      {
        this.animating = true;
        this._animator.Play(this._openHash);
      }
      else
        Debug.LogWarning("ON OPEN : No animator attached to Navigation Item");
    }

    public virtual void Close()
    {
      this.itemSaved = false;
      // As the first sibling it draws behind the rest while animating out; the CanvasGroup stays
      // visible until the close animation ends.
      this.transform.SetAsFirstSibling();
      if (this._animator)
      {
        this.animating = true;
        this._animator.Play(this._closeHash);
      }
      else
        Debug.LogWarning("ON CLOSE : No animator attached to Navigation Item");
    }

    private void OnClose()
    {
      if (this._onCloseCallback == null)
        return;
      this._onCloseCallback();
      this._onCloseCallback = null;
    }

    public void OnOpenAnimationEnds()
    {
      this.animating = false;
      if (this._onOpenCallback == null)
        return;
      this._onOpenCallback();
      this._onOpenCallback = null;
    }

    public void OnCloseAnimationEnds()
    {
      this.animating = false;
      // Disposable popups are destroyed once closed. Cached ones are hidden and deactivated for
      // reuse. A popup only covered by another (saved) is just hidden, whatever its type.
      if (this.memoryType == MemoryPopupType.Disposable && !this.itemSaved)
      {
        Object.Destroy(this.gameObject);
      }
      else
      {
        if (this._canvasGroup)
        {
          this._canvasGroup.alpha = 0.0f;
          this._canvasGroup.interactable = false;
          this._canvasGroup.blocksRaycasts = false;
        }
        if (this.itemSaved)
          return;
        this.OnClose();
        this.gameObject.SetActive(false);
      }
    }

    public void Save()
    {
      // Unlike Close, this does not raise animating, and because itemSaved is true the end of the
      // close animation only hides the item.
      this.itemSaved = true;
      if (this._animator)
        this._animator.Play(this._closeHash);
      else
        Debug.LogWarning("ON CLOSE : No animator attached to Navigation Item");
    }

    public void ReOpen()
    {
      if (this._animator)
      {
        this.animating = true;
        this._animator.Play(this._openHash);
      }
      else
        Debug.LogWarning("ON OPEN : No animator attached to Navigation Item");
      this.transform.SetAsLastSibling();
      if (!this._canvasGroup)
        return;
      this._canvasGroup.alpha = 1f;
      this._canvasGroup.interactable = true;
      this._canvasGroup.blocksRaycasts = true;
    }
  }
}
