/*
 * On Awake, loads the male or female detail image path into the assigned texture based on the
 * character's gender; any value other than MALE uses the female path.
 */
using IxreLix.Network;
using UnityEngine;

public class GenderRefDetailImage : MonoBehaviour
{
    [SerializeField]
    private UITexture texture;
    [SerializeField]
    private string maleImagePath;
    [SerializeField]
    private string femaleImagePath;

    private void Awake()
    {
        GENDER gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        string imagePath = (gender == GENDER.MALE) ? maleImagePath : femaleImagePath;
        ImageLoader.LoadItemDetailImage(imagePath, texture);
    }
}
