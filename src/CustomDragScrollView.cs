/// <summary>
/// Drag scroll view whose own OnDisable handler does nothing when the component is disabled.
/// </summary>
public class CustomDragScrollView : UIDragScrollView
{
    void OnDisable()
    {
    }
}
