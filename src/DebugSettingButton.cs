/*
 * Turns presses on a full-screen box collider into debug value changes. While the press is held,
 * each frame sends -1 or +1 to the controller object, depending on which half of the screen was
 * touched, followed by the normalized touch position. Every frame it also moves the active camera
 * with W, A, S, D, Space and LeftControl. Start needs a "CameraRoot(Clone)" object that has a
 * CameraSelector.
 */
using Eagle;

using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Offset")]
public class DebugSettingButton : MonoBehaviour
{
    private bool buttonIsDown = false;
    [SerializeField]
    private GameObject controller;
    public GameObject Controller { get { return controller; } set { controller = value; } }
    private CameraSelector cameraRoot;

    /// <summary>
    /// Taken once in Start with integer division, e.g. width 1135 gives 567.
    /// </summary>
    private float screenCenterX;
    /// <summary>
    /// Camera speed in units per second; it is multiplied by the frame time in MoveCamera.
    /// </summary>
    private int cameraSpeed = 50;

    void Start()
    {
        screenCenterX = Screen.width / 2;
        cameraRoot = GameObject.Find("CameraRoot(Clone)").GetComponent<CameraSelector>();
        SetButtonPosition();
    }

    void Update()
    {
        MoveCamera();
        if (buttonIsDown)
        {
            // The left half decrements and the right half increments, once per frame for as long
            // as the press lasts, so holding keeps changing the value.
            if (UICamera.lastEventPosition.x < screenCenterX)
            {
                controller.SendMessage("OnDebugValueChange", -1);
            }
            else
            {
                controller.SendMessage("OnDebugValueChange", 1);
            }
            
            // 触ったところにある設定の場所に移動する
            controller.SendMessage("MovePositionObject", UICamera.lastEventPosition.ScreenNormalize());
        }
    }

    /// 画面サイズを変更してもデバッグメニューの大きさは変わらないため調整
    void SetButtonPosition()
    {
        // For example, a 1136x640 screen gives a collider centered at (568, -320, -0.5) and sized
        // 1136x640x1.
        float screenX = Screen.width / 2;
        float screenY = Screen.height / 2 * -1;
        
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        boxCollider.center = new Vector3(screenX, screenY, -0.5f);
        boxCollider.size = new Vector3(Screen.width, Screen.height, 1);             // 範囲指定
    }

    void OnPress(bool isPressed)
    {
        // NGUI calls this with true on press and false on release, and Update acts only while it
        // is true.
        buttonIsDown = isPressed;
    }

    /// キー入力でカメラを移動する
    void MoveCamera()
    {
        Vector3 position = Vector3.zero;
        // Opposite keys add to the same axis, so pressing both cancels out.
        float cameraMoveLen = cameraSpeed * Time.deltaTime;
        if (Input.GetKey(KeyCode.W))
        {
            position.z += cameraMoveLen;
        }
        if(Input.GetKey(KeyCode.A))
        {
            position.x -= cameraMoveLen;
        }
        if(Input.GetKey(KeyCode.S))
        {
            position.z -= cameraMoveLen;
        }
        if(Input.GetKey(KeyCode.D))
        {
            position.x += cameraMoveLen;
        }
        //もしくは、spaceキーをおしたら。
        if (Input.GetKey(KeyCode.Space))
        {
            position.y += cameraMoveLen;
        }
        //もしくは、ctrlキーをおしたら。
        if (Input.GetKey(KeyCode.LeftControl))
        {
            position.y -= cameraMoveLen;
        }

        // The offset is added to the active camera's local position, so movement is relative to
        // its parent.
        cameraRoot.ActiveCamera.transform.localPosition += position;
    }
}
