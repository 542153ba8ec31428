/*
 * DeepCopy makes an independent copy by writing the equipment to text and parsing it back, so it
 * relies on ToString and Parse using the same format. EquipmentPartsInfo pairs an item code with
 * its prefab path, attach point and variation bit.
 */
using LitJson;

namespace IxreLix.Network
{
	public static class CharacterEquipmentInfoExtensions
	{
		public static CharacterEquipmentInfo DeepCopy(this CharacterEquipmentInfo characterEquipmentInfo)
		{
			return CharacterEquipmentInfo.Parse(characterEquipmentInfo.ToString());
		}
	}
	
	public class EquipmentPartsInfo
	{
        public EquipmentPartsInfo(int itemCode, string prefabPath, ATTACH_POINT attachPoint, EQUIPMENT_VARIATION_BIT variationBit)
		{
			this.ItemCode = itemCode;
			this.PrefabPath = prefabPath;
			this.AttachPoint = attachPoint;
			this.VariationBit = variationBit;
		}

		public int ItemCode { get; set; }
		public string PrefabPath { get; set; }
		public ATTACH_POINT AttachPoint { get; set; }
        public EQUIPMENT_VARIATION_BIT VariationBit { get; set; }
    }
}
