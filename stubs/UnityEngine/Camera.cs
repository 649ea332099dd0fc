// Stand-in for Unity's UnityEngine.Camera: screen units are world units.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static Camera mainCamera;

        // The first scene camera tagged MainCamera, or one made on first use.
        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                {
                    foreach (GameObject go in EngineLoop.objects)
                    {
                        if (go.tag == "MainCamera" && go.GetComponent<Camera>() != null)
                        {
                            mainCamera = go.GetComponent<Camera>();
                            break;
                        }
                    }
                }
                if (mainCamera == null)
                {
                    GameObject go = new GameObject("Main Camera");
                    go.tag = "MainCamera";
                    mainCamera = go.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        internal static void Forget()
        {
            mainCamera = null;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
