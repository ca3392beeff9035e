// Stand-in for UnityEngine.Camera: an orthographic camera over the fixed screen the start program sets.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float depth;
        public float nearClipPlane = 0.3f;

        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); }
        }
        public static Camera[] allCameras
        {
            get { return Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray(); }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        /// <summary>
        /// Orthographic only and ignores the camera's rotation; Unity applies the camera's full
        /// projection and transform.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize,
                               c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height,
                               w.z - c.z);
        }
        /// <summary>
        /// The direction is always +z, unlike Unity's ray, which follows the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), new Vector3(0, 0, 1));
        }
    }
}
