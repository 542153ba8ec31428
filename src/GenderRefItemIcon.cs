/*
 * On Awake, loads the male icon path into the assigned texture for GENDER.MALE, or the female path
 * for any other value.
 */
using IxreLix.Network;
using UnityEngine;

public class GenderRefItemIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture texture;
    [SerializeField]
    private string maleIconPath;
    [SerializeField]
    private string femaleIconPath;

    private void Awake()
    {
        GENDER gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        string imagePath = (gender == GENDER.MALE) ? maleIconPath : femaleIconPath;
        ImageLoader.LoadItemIcon(imagePath, texture);
    }
}
