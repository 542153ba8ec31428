using Eagle.UI;

/// <summary>
/// The header bar of the menu screens ("UIs/HeaderUI/Header UI"). Its widgets are the prefab's own;
/// the scenes only load it and find it by this component.
/// </summary>
public class HeaderUI : UIBehaviour
{
}
