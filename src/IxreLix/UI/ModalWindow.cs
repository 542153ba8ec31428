using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace IxreLix.UI
{
	/// <summary>
	/// A window of a flow (e.g. the account transfer): labels filled by SetTexts, input fields whose
	/// values go with a submit, failure labels, and submit / other / cancel buttons that send OnSubmit,
	/// OnOtherClick and OnCancel to this object.
	/// </summary>
	public class ModalWindow : MonoBehaviour
	{
		[SerializeField]
		private UILabel[] textLabels;
		[SerializeField]
		private UIInput[] inputs;
		[SerializeField]
		private GameObject[] failedLabels;

		/// <summary>Gets the input fields' values, in the window's order.</summary>
		public event Action<IEnumerable<string>> onSubmit;
		public event Action onOtherClick;
		public event Action onCancel;
		public event Action<ModalWindow> onClose;

		/// <summary>
		/// Instantiates the window prefab under parent.
		/// </summary>
		public static ModalWindow Open(GameObject parent, GameObject prefab)
		{
			return NGUITools.AddChild(parent, prefab).GetComponent<ModalWindow>();
		}

		/// <summary>
		/// Fills the window's labels in order; extra texts have no label and are left out.
		/// </summary>
		public void SetTexts(params string[] texts)
		{
			for (int i = 0; i < texts.Length && i < textLabels.Length; i++)
			{
				textLabels[i].text = texts[i];
			}
		}

		public void ActivateFailedLabels(bool active)
		{
			foreach (GameObject label in failedLabels)
			{
				label.SetActive(active);
			}
		}

		public void Activate(bool active)
		{
			gameObject.SetActive(active);
		}

		/// <summary>
		/// Tells onClose, then destroys the window.
		/// </summary>
		public void OnClose()
		{
			if (onClose != null)
			{
				onClose(this);
			}
			NGUITools.Destroy(gameObject);
		}

		private void OnSubmit()
		{
			if (onSubmit != null)
			{
				onSubmit(inputs.Select(input => input.value).ToList());
			}
		}

		private void OnOtherClick()
		{
			if (onOtherClick != null)
			{
				onOtherClick();
			}
		}

		private void OnCancel()
		{
			if (onCancel != null)
			{
				onCancel();
			}
		}
	}
}
