using UnityEngine;

namespace Eagle.UI
{
	/// <summary>
	/// Base of the game's UI components: loads UI prefabs as children of a UI camera or panel, and finds
	/// the 2D UI camera of the running scene.
	/// </summary>
	public class UIBehaviour : MonoBehaviour
	{
		private static readonly string uiLayerName = "2D UI";
		private static readonly string subUiLayerName = "Sub 2D UI";

		/// <summary>
		/// Loads the prefab at the Resources path under parent (at its origin, on its layer).
		/// </summary>
		public GameObject LoadChildUI(Transform parent, string path)
		{
			return LoadChildUIFromPath(parent, path);
		}

		public static GameObject LoadChildUIFromPath(Transform parent, string path)
		{
			GameObject prefab = Resources.Load(path) as GameObject;
			return LoadChildUIFromPrefab(parent, prefab);
		}

		/// <summary>
		/// Instantiates the prefab under parent; a null parent leaves the copy at the scene's root.
		/// </summary>
		public static GameObject LoadChildUIFromPrefab(Transform parent, GameObject prefab)
		{
			return NGUITools.AddChild(parent == null ? null : parent.gameObject, prefab);
		}

		/// <summary>
		/// The UI camera (a camera with a UICamera) on the "2D UI" layer, or on the "Sub 2D UI" layer when
		/// isSub; null when the scene has none.
		/// </summary>
		public static Transform Find2DUiCamera(bool isSub = false)
		{
			int layer = LayerMask.NameToLayer(isSub ? subUiLayerName : uiLayerName);
			foreach (Camera camera in Camera.allCameras)
			{
				if (camera.gameObject.layer == layer && camera.GetComponent<UICamera>() != null)
				{
					return camera.transform;
				}
			}
			return null;
		}
	}
}
