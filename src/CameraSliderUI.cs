/*
 * Connects a camera slider and a thumbnail release trigger to methods of a target behaviour,
 * looked up by name, and pins the slider panel at x = 80.
 */
using UnityEngine;

public class CameraSliderUI : MonoBehaviour {
	[SerializeField]
	private	UISlider cameraSlider;
	[SerializeField]
	private	UIEventTrigger thumbnailEventTrigger;
	[SerializeField]
	private	UIPanel  cameraSliderUIPanel;

	public void SetupEventDelegate (MonoBehaviour target)
	{
		var onChange = new EventDelegate (target, "OnSliderChange");
		var param = new EventDelegate.Parameter (this.cameraSlider, "value"); 
		// The slider's value property is bound as the first argument, so OnSliderChange receives
		// the slider's current value on every change.
		onChange.parameters.SetValue(param, 0);
		EventDelegate.Add (this.cameraSlider.onChange, onChange);
		
		var onRelease = new EventDelegate (target, "OnlReleaseSliderThumb");
		EventDelegate.Add (this.thumbnailEventTrigger.onRelease, onRelease);

	}
	
	public void RealtimeLayout ()
	{
		Vector3 pos = this.cameraSliderUIPanel.transform.localPosition;
		pos.x = 80;
		this.cameraSliderUIPanel.transform.localPosition = pos;
	}
}
