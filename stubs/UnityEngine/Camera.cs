// Stand-in for Unity's UnityEngine.Camera: screen units are world units.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static Camera mainCamera;

        // Made on first use, and again once the scene it was in is gone.
        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                {
                    mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
