using System;
using UnityEngine;
using Eagle;

/// <summary>
/// The shop screen, laid over the current scene (an OverCoverScene, no scene change): the item shop
/// and the CP shop pages, opened on the mode SceneSelector registered, with the player's CP. Buying CP
/// goes through the store's billing, which is not there: every purchase ends unpaid and the player is
/// told so. Closing the screen (its close button or the back key) destroys it, which resumes the
/// screens it hid and runs the onClose given to Open.
/// </summary>
public class ShopHUD : OverCoverSceneBase
{
	public enum Mode
	{
		ItemShop,
		CPShop,
	}

	/// <summary>Where the screen is laid; the shop has only the one.</summary>
	public enum DepthMode
	{
		Normal,
	}

	private static readonly string prefabPath = "UIs/ShopHUD/ShopHUD";

	private static ShopHUD instance;

	[SerializeField]
	private GameObject itemShopPage;

	[SerializeField]
	private GameObject cpShopPage;

	[SerializeField]
	private UILabel cpLabel;

	/// <summary>
	/// Opens the shop, or brings back the one already open (then onClose is not added again).
	/// </summary>
	public static void Open(Action onClose)
	{
		if (instance != null)
		{
			instance.Resume();
			return;
		}
		instance = CreateObject(prefabPath).GetComponent<ShopHUD>();
		if (onClose != null)
		{
			instance.onDestroy += onClose;
		}
		instance.Resume();
	}

	protected override void Start()
	{
		base.Start();
		object defaultMode = SharedObjectManager.Get("ShopDefaultMode");
		ChangeMode(defaultMode == null ? Mode.ItemShop : (Mode)defaultMode);
		UpdateCP();
	}

	private void ChangeMode(Mode mode)
	{
		itemShopPage.SetActive(mode == Mode.ItemShop);
		cpShopPage.SetActive(mode == Mode.CPShop);
	}

	private void UpdateCP()
	{
		cpLabel.text = WebAPIManager.GetInstance().UserInfo.Cp.ToString();
	}

	private void OnClickItemShopTab()
	{
		ChangeMode(Mode.ItemShop);
	}

	private void OnClickCPShopTab()
	{
		ChangeMode(Mode.CPShop);
	}

	/// <summary>A CP product's buy button: the purchase is not paid, so no CP is added.</summary>
	private void OnClickPurchase()
	{
		YesNoDialogPanel.Open(TextManager.GetString("SHOP_PURCHASE_TITLE"), TextManager.GetString("SHOP_PURCHASE_UNPAID"), null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
	}

	private void OnClickCloseButton()
	{
		Destroy(gameObject);
	}
}
