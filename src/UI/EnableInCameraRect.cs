/*
 * Each frame activates the target object only while its position lies within the camera's
 * viewport, widened horizontally.
 */
using UnityEngine;
namespace UI
{
	public class EnableInCameraRect : MonoBehaviour
	{
		public Camera targetCamera;
		public GameObject targetGameObject;

		private static Rect cameraProjectionArea;

		private void Awake()
		{
			cameraProjectionArea = new Rect();
			cameraProjectionArea.width = 1.2f;
			cameraProjectionArea.height = 1f;
			// The rect spans x from -0.1 to 1.1 and y from 0 to 1 in viewport units; Contains
			// checks x and y only.
			cameraProjectionArea.x = -0.1f;
		}

		private void Update()
		{
			UpdateActive();
		}

		public void UpdateActive()
		{
			targetGameObject.SetActive(ContainViewport(targetGameObject.transform.position));
		}

		private bool ContainViewport(Vector3 pos)
		{
			Vector3 p = targetCamera.WorldToViewportPoint(pos);
			return cameraProjectionArea.Contains(p);
		}
	}
}
