/*
 * Exposes the three text labels of one gacha history row as string properties, so
 * GachaHistoryDialog can fill a row without reaching into its labels.
 */
using UnityEngine;

public class GachaHistoryRecord : MonoBehaviour {
    [SerializeField]
    private UILabel createAtLabel;

    [SerializeField]
    private UILabel gachaTypeNameLabel;

    [SerializeField]
    private UILabel itemNameLabel;

    public string CreateAt {
        get {
            return createAtLabel.text;
        }
        set {
            createAtLabel.text = value;
        }
    }

    public string GachaTypeName {
        get {
            return gachaTypeNameLabel.text;
        }
        set {
            gachaTypeNameLabel.text = value;
        }
    }

    public string ItemName {
        get {
            return itemNameLabel.text;
        }
        set {
            itemNameLabel.text = value;
        }
    }
}
