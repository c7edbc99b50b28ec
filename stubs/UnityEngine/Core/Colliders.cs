// Stand-in for UnityEngine's Collider, Collider2D and BoxCollider2D (Unity is not here): nothing
// collides; a collider marks an object that takes taps (OnMouse... messages) and a box has bounds.

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        /// <summary>The box in world space: placed at the transform, scaled by its scale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 centre = transform.position + Vector3.Scale(offset, scale);
                return new Bounds(centre, Vector3.Scale(new Vector3(size.x, size.y, 0f), scale));
            }
        }
    }
}
