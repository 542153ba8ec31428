/*
 * On Awake, reads the selected character's gender and sets the sprite material of each configured
 * reference atlas to its male material, or its female material for any other gender value.
 */
using IxreLix.Network;
using UnityEngine;

public class GenderRefAtlas : MonoBehaviour
{
    [SerializeField]
    private GenderRefAtlasSetting[] refAtlasSettings;

    private void Awake()
    {
        GENDER gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        foreach (var setting in refAtlasSettings)
        {
            setting.UpdateAtlas(gender);
        }
    }

    [System.Serializable]
    public class GenderRefAtlasSetting
    {
        [SerializeField]
        private UIAtlas refAtlas;
        [SerializeField]
        private Material maleMaterial;
        [SerializeField]
        private Material femaleMaterial;

        public void UpdateAtlas(GENDER gender)
        {
            // Any value other than MALE selects femaleMaterial.
            refAtlas.spriteMaterial = (gender == GENDER.MALE) ? maleMaterial : femaleMaterial;
        }
    }
}
