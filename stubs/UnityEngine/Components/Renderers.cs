// Stand-in for UnityEngine's Renderer, SpriteRenderer and SkinnedMeshRenderer (Unity is not here):
// they keep what they were given to draw; nothing is drawn.

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
