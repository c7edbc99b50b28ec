/*
 * Popup with title, message and accept-label texts and one accept button. Start subscribes the
 * button to OnAcceptButton, which runs whatever callback SetOnAccept last stored. The callback is
 * kept after it fires, so every click runs it again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RensaVia.CentrilizedManager
{
    public class AlertPopup : NavigationItem
    {
        [SerializeField] Button _acceptButton;
        [SerializeField] private TextMeshProUGUI _title;
        [SerializeField] private TextMeshProUGUI _message;
        [SerializeField] private TextMeshProUGUI _acceptTitle;

        OpenCloseEvent _onAcceptButton;

        public TextMeshProUGUI title { get { return _title; } }
        public TextMeshProUGUI message { get { return _message; } }
        public TextMeshProUGUI acceptTitle { get { return _acceptTitle; } }

        protected override void Start()
        {
            // The base setup runs before the accept listener is added.
            base.Start();
            if (_acceptButton != null)
            {
                _acceptButton.onClick.AddListener(OnAcceptButton);
            }
            else
            {
                Debug.LogWarning("No Accept button attached to " + this);
            }
        }

        /// <summary>
        /// Replaces any earlier callback. Passing null makes the accept button do nothing.
        /// </summary>
        public void SetOnAccept(OpenCloseEvent onAccept)
        {
            _onAcceptButton = onAccept;
        }

        void OnAcceptButton()
        {
            if (_onAcceptButton != null)
            {
                _onAcceptButton();
            }
        }
    }
}
