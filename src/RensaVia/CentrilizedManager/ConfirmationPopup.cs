/*
 * Extends the alert popup with a cancel button and label. Start runs the alert setup first, so the
 * accept listener is wired before the cancel listener. The cancel callback stays stored after
 * firing, matching the accept behaviour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RensaVia.CentrilizedManager
{
    public class ConfirmationPopup : AlertPopup
    {
        [SerializeField] Button _cancelButton;
        [SerializeField] TextMeshProUGUI _cancelTitle;
        OpenCloseEvent _onCancelButton;

        public TextMeshProUGUI cancelTitle { get { return _cancelTitle; } }

        protected override void Start ()
        {
            base.Start();
            if (_cancelButton != null)
            {
                _cancelButton.onClick.AddListener(OnCancelButton);
            }
        }

        /// <summary>
        /// Replaces any earlier cancel callback. Null disables the cancel action.
        /// </summary>
        public void SetOnCancel(OpenCloseEvent onCancel)
        {
            _onCancelButton = onCancel;
        }

        void OnCancelButton()
        {
            if (_onCancelButton != null)
            {
                _onCancelButton();
            }
        }
    }
}
