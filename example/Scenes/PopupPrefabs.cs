/*
 * Builds each popup prefab and registers it as a resource under "Popups/" plus its name, and lets
 * a scene instantiate a registered popup by that name. Register must run before any Cached call,
 * because Cached finds the prefab only through Resources.Load on that path. Make builds every
 * popup with the same layout and sets only the fields that its type and arguments call for.
 */
using RensaVia.CentrilizedManager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The popup prefabs under Resources/Popups that PopupNavigationController loads by name: texts,
    /// buttons, a CanvasGroup and an Animator whose open and close states carry the links that
    /// tell the popup its animation ended.
    /// </summary>
    public static class PopupPrefabs
    {
        /// <summary>
        /// Two popups share ConfirmationPopup and two share ModalPopup, and they differ only in
        /// name and default texts. Only ModalWithClosePopup gets a close button.
        /// </summary>
        public static void Register()
        {
            Add("AlertPopup", Make<AlertPopup>("AlertPopup", "Alert", "", "OK", null));
            Add("ConfirmationPopup", Make<ConfirmationPopup>("ConfirmationPopup", "Confirm", "", "Yes", "No"));
            Add("AppExitPopup", Make<ConfirmationPopup>("AppExitPopup", "Exit", "Do you want to leave the game?", "Yes", "No"));
            Add("ModalPopup", Make<ModalPopup>("ModalPopup", "Notice", "", "OK", null));
            Add("LanguageModalPopup", Make<ModalPopup>("LanguageModalPopup", "Language", "The language has changed.", "OK", null));
            Add("ModalWithClosePopup", Make<ModalWithClosePopup>("ModalWithClosePopup", "Notice", "", "OK", null, true));
        }

        static void Add(string name, GameObject prefab)
        {
            EngineHost.RegisterResource("Popups/" + name, B.Prefab(prefab));
        }

        /// <summary>
        /// A scene's own copy of a popup, kept by the controller in its cache; it hides itself at
        /// start as the scene's popups do.
        /// </summary>
        public static NavigationItem Cached(string name, Transform parent)
        {
            // Resources.Load returns null for a name that was never registered, and Instantiate
            // then throws, so the name must be one that Register added.
            GameObject go = Object.Instantiate(Resources.Load<GameObject>("Popups/" + name));
            go.transform.SetParent(parent, false);
            // Renamed to drop the "(Clone)" suffix that Instantiate adds.
            go.name = name;
            // Activated here because Make builds each prefab inactive.
            go.SetActive(true);
            return go.GetComponent<NavigationItem>();
        }

        static GameObject Make<T>(string name, string title, string message, string accept, string cancel, bool close = false) where T : NavigationItem
        {
            GameObject go = B.Ui(name, null, false);
            go.AddComponent<CanvasGroup>();
            B.Image("Background", go.transform);
            Animator animator = B.Anim(go, B.Clip("idle", 0f), B.Clip("open", 0.3f), B.Clip("close", 0.3f));
            animator.AddBehaviour("open", ScriptableObject.CreateInstance<NavItemOpenLink>());
            animator.AddBehaviour("close", ScriptableObject.CreateInstance<NavItemCloseLink>());
            T popup = go.AddComponent<T>();
            B.Set(popup, "_title", B.Label("Title", go.transform, title));
            B.Set(popup, "_message", B.Label("Message", go.transform, message));
            B.Set(popup, "_acceptButton", B.Button("AcceptButton", go.transform, null));
            // An AcceptTitle label is made for every popup but is handed only to AlertPopup. The
            // label is parented by finding the accept button, just created, by its name.
            TextMeshProUGUI acceptTitle = B.Label("AcceptTitle", popup.transform.Find("AcceptButton"), accept);
            if (popup is AlertPopup)
            {
                B.Set(popup, "_acceptTitle", acceptTitle);
            }
            // A null cancel text means no cancel button. AlertPopup and the three modal popups all
            // pass null.
            if (cancel != null)
            {
                B.Set(popup, "_cancelButton", B.Button("CancelButton", go.transform, null));
                B.Set(popup, "_cancelTitle", B.Label("CancelTitle", popup.transform.Find("CancelButton"), cancel));
            }
            if (close)
            {
                B.Set(popup, "_closeButton", B.Button("CloseButton", go.transform, null));
            }
            return go;
        }
    }
}
