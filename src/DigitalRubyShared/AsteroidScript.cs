using UnityEngine;

namespace DigitalRubyShared
{
	public class AsteroidScript : MonoBehaviour
	{
			// Use this for initialization
			void Start ()
			{
			}

			// Update is called once per frame
			void Update ()
			{
			}

			/// <summary>
			/// Destroys the object once no camera renders it, so off-screen asteroids never
			/// accumulate.
			/// </summary>
			private void OnBecameInvisible ()
			{
					Object.Destroy (gameObject);
			}
	}
}
