/*
 * Keeps a name pin over a target transform on screen. Activate shows the pin and sets the target.
 * LateUpdate projects the target to screen coordinates, scaled by the UIRoot pixel size adjustment
 * read in Start. With no target, or a target behind the camera, the pin returns to the local
 * position captured in Start.
 */
using UnityEngine;

public class MemberNamePin : MonoBehaviour
{
	[SerializeField] UILabel nameLabel = null;
	Transform target = null;
	float pixelSizeAdjustment = 0;
	Vector3 defaultPosition;

	int playerId = -1;
	public int PlayerId { get { return this.playerId; } }

	void Start()
	{
		this.pixelSizeAdjustment = this.transform.root.GetComponentInChildren<UIRoot>().pixelSizeAdjustment;
		this.defaultPosition = this.transform.localPosition;
	}

	void LateUpdate()
	{
		if (this.target == null) {
			this.DisplayFarAway();
			return;
		}

		this.UpdatePosition();
	}

	public void Init(int playerId, string name)
	{
		this.playerId = playerId;
		this.nameLabel.text = name;
	}

	public void Activate(Transform target)
	{
		this.gameObject.SetActive(true);
		this.target = target;
	}

	void UpdatePosition()
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint(this.target.position) * this.pixelSizeAdjustment;
		// A z of zero or less means the target is at or behind the camera plane, so the projected
		// x and y would be meaningless.
		if (screenPos.z <= 0) {
			this.DisplayFarAway();
			return;
		}

		Vector3 pos = this.transform.localPosition;
		pos.Set(screenPos.x, screenPos.y, 0);
		this.transform.localPosition = pos;
	}

	void DisplayFarAway()
	{
		this.transform.localPosition = this.defaultPosition;
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
