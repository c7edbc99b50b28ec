// Stand-in for UnityEngine's Camera (Unity is not here): keeps its values and maps screen to world
// points linearly (orthographic, no rotation). Nothing is drawn (Render does nothing). Camera.main is the first active
// camera tagged "MainCamera".

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>Nothing is drawn.</summary>
        public void Render()
        {
        }

        public float aspect => (float)Screen.width / Screen.height;

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(
                centre.x + (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                centre.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
                centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(
                ((position.x - centre.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((position.y - centre.y) / (2f * orthographicSize) + 0.5f) * Screen.height,
                position.z - centre.z);
        }
    }
}
