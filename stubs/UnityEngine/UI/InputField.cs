// Stand-in for UnityEngine.UI's InputField (Unity is not here): typing is setting text. No scene of
// the game has one; the example's "type" command accepts it beside TMP_InputField.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
    }
}
