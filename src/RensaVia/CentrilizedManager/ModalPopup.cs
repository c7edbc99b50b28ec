/*
 * Modal popup with one accept button and optional title and message texts. The accept callback
 * fires once and is then cleared, so each SetOnAccept allows one accept. The title and message
 * accessors log a warning when the text is unassigned but still return null.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RensaVia.CentrilizedManager
{
    public class ModalPopup : NavigationItem
    {
        [SerializeField] Button _acceptButton;

        [SerializeField] private TextMeshProUGUI _title;
        [SerializeField] private TextMeshProUGUI _message;

        OpenCloseEvent _onAcceptButton;

        public TextMeshProUGUI title { get { if(_title == null) {
                    Debug.LogWarning("Title text not set, but its trying to access it!");
                } return _title; } }
        public TextMeshProUGUI message { get { if (_message == null) {
                    Debug.LogWarning("Message text not set, but its trying to access it!");
                } return _message; } }

        protected override void Start()
        {
            // Unlike AlertPopup, the listener is added before the base setup runs, and a missing
            // button raises no warning.
            if (_acceptButton != null)
            {
                _acceptButton.onClick.AddListener(OnAcceptButton);
            }

            base.Start();
        }

        public void SetOnAccept(OpenCloseEvent onAccept)
        {
            _onAcceptButton = onAccept;
        }

        void OnAcceptButton()
        {
            if (_onAcceptButton != null)
            {
                _onAcceptButton();
                // Clearing the callback makes further clicks do nothing until SetOnAccept is
                // called again.
                _onAcceptButton = null;
            }
        }
    }
}
