using Eagle.UI;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// Opens the item detail dialog (an ItemInfomation prefab) for the item of this card when the card is
/// clicked.
/// </summary>
public class InstantiateItemDetailDialog : MonoBehaviour
{
	[SerializeField]
	private GameObject dialogPrefab;

	private ITEM_DATA item;
	private int skillLevel;

	/// <summary>
	/// The item the dialog shows, with the skill level it comes with.
	/// </summary>
	public void SetItemData(ITEM_DATA item, int skillLevel)
	{
		this.item = item;
		this.skillLevel = skillLevel;
	}

	private void OnClick()
	{
		GameObject dialog = UIBehaviour.LoadChildUIFromPrefab(UIBehaviour.Find2DUiCamera(false), dialogPrefab);
		CharacterItemInfo itemInfo = new CharacterItemInfo();
		itemInfo.MasterItemCode = item.code;
		itemInfo.SkillLevel = skillLevel;
		dialog.GetComponentInChildren<ItemInfomation>().SetItemInfo(itemInfo);
	}
}
