// Stand-in for UnityEngine's Canvas and CanvasGroup (Unity is not here). A CanvasGroup that is not
// interactable or does not block raycasts keeps the UI stand-ins under it from taking taps.

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
