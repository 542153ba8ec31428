/*
 * Shows a progress bar that eases toward the average progress of the scene's asset loaders.
 * SetActive(true) waits activateDelay seconds, then takes a snapshot of every AssetLoader and
 * shows the bar only if loading is not yet done. Update then moves the slider until it reaches 1,
 * the finished sprite appears and updating stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingProgressBar : MonoBehaviour
{
	[SerializeField] private UISprite finishedSprite;

	private UISlider slider;
	private List<AssetLoader> loaders;
	private readonly float activateDelay = 1f;
	private readonly float maxProgressSpeed = 0.03f;

	private void Start()
	{
		this.slider = GetComponentInChildren<UISlider>();
		this.gameObject.SetActive(false);
		this.finishedSprite.enabled = false;
	}

	private void Update()
	{
		this.UpdateSliderValue();
	}

	private void UpdateSliderValue()
	{
		if (this.finishedSprite.enabled)
		{
			return;
		}
		if (loaders == null || loaders.Count == 0)
		{
			return;
		}

		float progress = this.GetProgress();
		if (progress < 1f)
		{
			// Clamp01 keeps the slider from moving back, and the step is capped each frame: with
			// progress 0.5 and slider 0.2, the gap of 0.3 is cut to 0.03, giving 0.23.
			float nextValue = Mathf.Clamp01(progress - this.slider.value);
			float progressSpeed = Mathf.Min(nextValue, this.maxProgressSpeed);
			this.slider.value += progressSpeed;
		}
		else
		{
			this.slider.value = 1f;
		}

		this.finishedSprite.enabled = this.slider.value >= 1f;
	}

	private float GetProgress()
	{
		if (loaders.Count == 0)
		{
			return 1f;
		}

		float progress = 0f;
		loaders.ForEach(l => {
			// A loader that compares equal to null counts as finished.
			progress += l != null ? l.Progress : 1f;
		});
		progress /= loaders.Count;
		return progress;
	}

	private void Activate()
	{
		loaders = new List<AssetLoader>(FindObjectsOfType<AssetLoader>());

		if (this.GetProgress() >= 1f)
		{
			return;
		}

		this.gameObject.SetActive(true);
	}

	public void SetActive(bool active)
	{
		if (!active)
		{
			this.gameObject.SetActive(false);
			return;
		}

		base.Invoke("Activate", this.activateDelay);
	}
}
