using UnityEngine;
using IxreLix.Network;
using Eagle;

///
/// エラーコントローラ
///
public class ErrorController : MonoBehaviour
{

    // 起動開始
    void Start()
    {
        // Runs when the error scene starts: unregisters equipment info, then closes the loading
        // display.
        CharacterEquipmentInfo.UnregisterEquipmentInfo();
        SceneSelector.CloseNowLoading();
    }

    ///
    /// スタートボタン押下
    /// 
    void OnStartClick()
    {
        // Leaves the error scene by loading the scene named Title.
        Application.LoadLevel( "Title" );
    }

}
