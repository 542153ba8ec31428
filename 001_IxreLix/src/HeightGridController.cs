using UnityEngine;

/// <summary>
/// The grid of ground heights at the estimated landing point (the object stands there), shown with the
/// player's cameras; the grids under the avatar (on the green, for approaches) take "ShowParticles" and
/// "Deform" from the avatar. A grid's heights are the ground under its points, relative to its centre.
/// </summary>
public class HeightGridController : MonoBehaviour
{
	[SerializeField]
	private int gridCount = 5;
	[SerializeField]
	private float gridSpacing = 1f;
	[SerializeField]
	private GameObject particles;

	/// <summary>The ground height of each grid point against the centre's, after the last Deform.</summary>
	private float[,] heights;

	public void OnCameraChanged(CameraSelector.CameraMode mode)
	{
		bool isPlayerCamera = mode == CameraSelector.CameraMode.PlayerAddress || mode == CameraSelector.CameraMode.PlayerPutting;
		gameObject.SetActive(isPlayerCamera);
		if (isPlayerCamera)
		{
			Deform();
		}
	}

	public void OnUpdateEstimatedLandingPoint(GolfPlayer player)
	{
		transform.position = player.EstimatedLandingPoint;
		transform.rotation = player.GolfBall.ShotRotation;
		Deform();
	}

	/// <summary>Message: the grid's particles on or off.</summary>
	private void ShowParticles(bool isShow)
	{
		particles.SetActive(isShow);
	}

	/// <summary>Message: measures the ground under the grid again.</summary>
	private void Deform()
	{
		heights = new float[gridCount, gridCount];
		Vector3 center = GolfEngine.AdjustToGround(transform.position);
		float half = (gridCount - 1) * gridSpacing * 0.5f;
		for (int x = 0; x < gridCount; x++)
		{
			for (int z = 0; z < gridCount; z++)
			{
				Vector3 point = transform.position + transform.rotation * new Vector3(x * gridSpacing - half, 0f, z * gridSpacing - half);
				heights[x, z] = GolfEngine.AdjustToGround(point).y - center.y;
			}
		}
	}
}
