using UnityEngine;

/// <summary>
/// The grid of ground heights at the estimated landing point (the object stands there), shown with the
/// player's cameras; the grids under the avatar (on the green, for approaches) take "ShowParticles" and
/// "Deform" from the avatar.
/// </summary>
public class HeightGridController : MonoBehaviour
{
	[SerializeField]
	private GameObject particles;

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

	/// <summary>Message: the grid's mesh follows the ground again (drawn by the engine's renderer, which is not
	/// part of this build).</summary>
	private void Deform()
	{
	}
}
