/*
 * Adds a close button to the modal popup. Its callback, set through SetonClose, fires once and is
 * then cleared, just like the accept callback. Start wires the close button before running the
 * ModalPopup setup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RensaVia.CentrilizedManager
{
    public class ModalWithClosePopup : ModalPopup
    {
        [SerializeField] Button _closeButton;
        OpenCloseEvent _onCloseButton;

        protected override void Start()
        {
            if (_closeButton != null)
            {
                _closeButton.onClick.AddListener(OnCloseButton);
            }

            base.Start();
        }

        public void SetonClose(OpenCloseEvent onClose)
        {
            _onCloseButton = onClose;
        }

        void OnCloseButton()
        {
            if (_onCloseButton != null)
            {
                _onCloseButton();
                _onCloseButton = null;
            }
        }
    }
}
