/*
 * Drives a chain of modal windows for saving a transhipment password and restoring an account,
 * loaded as one prefab under the 2D UI camera. Each step opens the next window through OpenWindow,
 * which either closes the window it came from or hides it until the new one closes. Every opened
 * window is tracked, and when the last one closes the whole UI object is destroyed. Server calls
 * arrive as callbacks, and a step advances only when its callback reports success; otherwise the
 * current window shows its failure labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxreLix;
using IxreLix.Network;
using Eagle;
using IxreLix.UI;
using CharacterInfo = IxreLix.Network.CharacterInfo;

namespace Transhipment
{
	public class TranshipmentUI : MonoBehaviour
	{
		[SerializeField]
		private GameObject windowFromTitle;
		[SerializeField]
		private GameObject windowFromSubMenu;
		[SerializeField]
		private GameObject windowSaveTranshipmentPassword;
		[SerializeField]
		private GameObject windowConfirmSaveTranshipmentPassword;
		[SerializeField]
		private GameObject windowRestoreAccount;
		[SerializeField]
		private GameObject windowConfirmRestoreAccount;

		public enum FlowType
		{
			Title = 0,
			SubMenu,
			SaveTranshipmentPassword,
			ConfirmSaveTranshipmentPassword,
			RestoreAccount,
			ConfirmRestoreAccount
		}

		static readonly string uiPrefabPath = "UIs/TranshipmentUI/TranshipmentUI";

		/// <summary>
		/// Windows opened and not yet closed; OnCloseWindow removes each one and destroys this
		/// object once the list is empty.
		/// </summary>
		List<ModalWindow> currentWindows = new List<ModalWindow>();

		public static TranshipmentUI Create(Transform parent)
		{
			var go = Eagle.UI.UIBehaviour.LoadChildUIFromPath(parent, uiPrefabPath); 
			return go.GetComponent<TranshipmentUI>();
		}

		public static TranshipmentUI Create()
		{
			// Finds the camera that renders the 2D UI layer and parents the prefab under its
			// transform.
			var cameras = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
			return Create(cameras.transform);
		}

		GameObject FlowWindow(FlowType flowType)
		{
			switch(flowType)
			{
			case FlowType.SubMenu:
				return windowFromSubMenu;
			case FlowType.SaveTranshipmentPassword:
				return windowSaveTranshipmentPassword;
			case FlowType.ConfirmSaveTranshipmentPassword:
				return windowConfirmSaveTranshipmentPassword;
			case FlowType.RestoreAccount:
				return windowRestoreAccount;
			case FlowType.ConfirmRestoreAccount:
				return windowConfirmRestoreAccount;
			// Title, and any value not listed above, falls back to the title window.
			default:
				return windowFromTitle;
			}
		}

		public void Show(
			UserInfo userInfo, CharacterInfo characterInfo,
			Action<string, Action<bool>> savePassword,
			Action<string, string, Action<bool, int, string>> confirmAccount,
			Action<string, string, Action<bool>> restoreAccount
		)
		{
			ModalWindow window = OpenWindow(FlowType.SubMenu);
			// Submitting the sub menu leads to saving a password, while the other button leads to
			// restoring an account.
			window.onSubmit += (_) => OpenWindowSaveTranshipmentPassword(userInfo, characterInfo, savePassword, window);
			window.onOtherClick += () => OpenWindowRestoreAccount(confirmAccount, restoreAccount, window);
		}

		public void Show(
			Action<string, string, Action<bool, int, string>> confirmAccount,
			Action<string, string, Action<bool>> restoreAccount
		)
		{
			ModalWindow window = OpenWindow(FlowType.Title);
			window.onSubmit += (_) => OpenWindowRestoreAccount(confirmAccount, restoreAccount, window);
		}

		void Close()
		{
			NGUITools.Destroy(gameObject);
		}

		ModalWindow OpenWindowRestoreAccount(
			Action<string, string, Action<bool, int, string>> confirmAccount,
			Action<string, string, Action<bool>> restoreAccount,
			ModalWindow previousWindow
		)
		{
			ModalWindow window = OpenWindow(FlowType.RestoreAccount, previousWindow);
			window.onSubmit += (IEnumerableIDPassword) =>
			{
				// The first two entries are read as code and password; if any entry is null or
				// empty, the failure labels show and the server is not called.
				if (IEnumerableIDPassword.Any(s => string.IsNullOrEmpty(s)))
				{
					window.ActivateFailedLabels(true);
					return;
				}

				var code = IEnumerableIDPassword.First();
				var token = IEnumerableIDPassword.ElementAt(1);

				// This step only checks the code and password; the restore itself is sent from the
				// next window, which receives the level and name to display.
				confirmAccount(code, token, (isSuccess, characterLevel, characterName) => 
				{
					if(isSuccess)
					{
						OpenWindowConfirmRestoreAccount(code, token, characterLevel, characterName, restoreAccount, window);
					}
					else
					{
						window.ActivateFailedLabels(true);
					}
				});
			};

			return window;
		}

		ModalWindow OpenWindowConfirmRestoreAccount(
			string code, string token, int characterLevel, string characterName,
			Action<string, string, Action<bool>> restoreAccount,
			ModalWindow previousWindow
		)
		{
			// With closePrevious false the entry window is only hidden, and OpenWindow hooks it to
			// reactivate when this window closes, so cancelling returns to it.
			ModalWindow window = OpenWindow(FlowType.ConfirmRestoreAccount, previousWindow, closePrevious: false);
			window.SetTexts(characterName, characterLevel.ToString());
			window.onSubmit += (_) => 
			{
				restoreAccount(code, token, (isSuccess) => 
				{
					if (isSuccess)
					{
						// On success both the confirm window and the hidden entry window are
						// closed before the completion dialog, whose callback loads the title
						// scene.
						window.OnClose();
						previousWindow.OnClose();
						YesNoDialogPanel.Open(TextManager.GetString("TRANSHIPMENT_COMPLETE_RESTORE_TITLE"),
							TextManager.GetString("TRANSHIPMENT_COMPLETE_RESTORE_LABEL"), SceneSelector.LoadTitle);
					}
				});
			};
			window.onCancel += () => window.OnClose();
			return window;
		}

		ModalWindow OpenWindowSaveTranshipmentPassword(
			UserInfo userInfo, CharacterInfo characterInfo,
			Action<string, Action<bool>> savePassword,
			ModalWindow previousWindow
		)
		{
			ModalWindow window = OpenWindow(FlowType.SaveTranshipmentPassword, previousWindow);

			window.SetTexts(
				characterInfo.Name, characterInfo.Level.ToString(),
				userInfo.TranshipmentCode
			);

			window.onSubmit += (IEnumerablePassword) =>
			{
				// Only the first submitted value is used as the new password; a null or empty
				// value shows the failure labels.
				var token = IEnumerablePassword.FirstOrDefault();
				if (string.IsNullOrEmpty(token))
				{
					window.ActivateFailedLabels(true);
					return;
				}

				savePassword(token, (isSuccess) => 
				{
					if (isSuccess)
					{
						// The confirmation window shows the code together with the saved password
						// and replaces the entry window.
						OpenWindowConfirmSaveTranshipmentPassword(userInfo.TranshipmentCode, token, window);
					}
					else
					{
						window.ActivateFailedLabels(true);
					}
				});
			};
			return window;
		}

		ModalWindow OpenWindowConfirmSaveTranshipmentPassword(
			string code, string token,
			ModalWindow previousWindow
		)
		{
			ModalWindow window = OpenWindow(FlowType.ConfirmSaveTranshipmentPassword, previousWindow);
			window.SetTexts(code, token);
			// Submitting only closes this final window.
			window.onSubmit += (_) => window.OnClose();
			return window;
		}

		ModalWindow OpenWindow(
			FlowType flowType,
			ModalWindow previousWindow = null,
			bool closePrevious = true
		)
		{
			GameObject obj = FlowWindow(flowType);
			return OpenWindow(obj, previousWindow, closePrevious);
		}

		ModalWindow OpenWindow(
			GameObject prefab,
			ModalWindow previousWindow = null,
			bool closePrevious = true
		)
		{
			// Each window is added to the tracking list and reports its closing to OnCloseWindow.
			ModalWindow window = ModalWindow.Open(gameObject, prefab);
			currentWindows.Add(window);
			window.onClose += OnCloseWindow;

			if (previousWindow != null)
			{
				if(closePrevious)
				{
					// The new window is already in currentWindows before the previous one closes,
					// so if that close reaches OnCloseWindow the list is not empty and the UI is
					// not destroyed mid-flow.
					previousWindow.OnClose();
				}
				else
				{
					previousWindow.Activate(false);
					// The hidden previous window comes back only when this one closes.
					window.onClose += (_) => previousWindow.Activate(true);
				}
			}

			return window;
		}

		void OnCloseWindow(ModalWindow window)
		{
			currentWindows.Remove(window);
			// Once no tracked window remains, the whole UI object is destroyed.
			if (currentWindows.Count == 0)
			{
				Close();
			}
		}
	}
}
