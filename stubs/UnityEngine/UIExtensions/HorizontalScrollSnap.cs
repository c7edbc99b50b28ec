// Stand-in for UnityEngine.UI.Extensions' HorizontalScrollSnap (the UI extensions package is not
// here): pages are the children of content (its own transform when content is unset), one of
// them is the current page.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public Transform content;

        public int CurrentPage { get; private set; }

        Transform Pages => content != null ? content : transform;

        public void AddChild(GameObject page)
        {
            page.transform.SetParent(Pages, false);
        }

        /// <summary>Detaches every page, hands them back and goes back to page 0.</summary>
        public void RemoveAllChildren(out GameObject[] removed)
        {
            var pages = new List<GameObject>();
            foreach (Transform page in Pages)
            {
                pages.Add(page.gameObject);
            }
            foreach (GameObject page in pages)
            {
                page.transform.SetParent(null);
            }
            removed = pages.ToArray();
            CurrentPage = 0;
        }

        public void GoToScreen(int screenIndex)
        {
            if (screenIndex >= 0 && screenIndex < Pages.childCount)
            {
                CurrentPage = screenIndex;
            }
        }

        public void NextScreen()
        {
            GoToScreen(CurrentPage + 1);
        }

        public void PreviousScreen()
        {
            GoToScreen(CurrentPage - 1);
        }
    }
}
