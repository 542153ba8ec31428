/*
 * Shows five character stats and their sum on NumberAnimation widgets. Awake binds the widgets by
 * child path, and SetMainParameter writes all six values as text on each call.
 */
using UnityEngine;
using Eagle.UI;

public class ProfileMainParameter : UIBehaviour
{
    /// <summary>
    /// Replaces any inspector-assigned references with path lookups; the total widget sits under
    /// "Title Root" rather than directly under this object.
    /// </summary>
    private void Awake()
    {
        powerObj = transform.FindChild("Power Label").gameObject;
        powerLabel = powerObj.GetComponent<NumberAnimation>();

        controlObj = transform.FindChild("Control Label").gameObject;
        controlLabel = controlObj.GetComponent<NumberAnimation>();

        stabilityObj = transform.FindChild("Stability Label").gameObject;
        stabilityLabel = stabilityObj.GetComponent <NumberAnimation>();

        skillObj = transform.FindChild("Skill Label").gameObject;
        skillLabel = skillObj.GetComponent<NumberAnimation>();

        spinObj = transform.FindChild("Spin Label").gameObject;
        spinLabel = spinObj.GetComponent<NumberAnimation>();

        totalObj = transform.FindChild("Title Root/Total Para Label").gameObject;
        totalLabel = totalObj.GetComponent<NumberAnimation>();
    }

    private GameObject powerObj;
    [SerializeField]
    private NumberAnimation powerLabel;

    private GameObject controlObj;
    [SerializeField]
    private NumberAnimation controlLabel;

    private GameObject stabilityObj;
    [SerializeField]
    private NumberAnimation stabilityLabel;

    private GameObject skillObj;
    [SerializeField]
    private NumberAnimation skillLabel;

    private GameObject spinObj;
    [SerializeField]
    private NumberAnimation spinLabel;

    private GameObject totalObj;
    [SerializeField]
    private NumberAnimation totalLabel;



    /// <summary>
    /// SetMainParameter relies on Awake having bound all six widgets.
    /// </summary>
    public void SetMainParameter(int power, int control, int stability, int skill, int spin)
    {
        // The total is computed here as the plain sum of the five inputs, e.g. 10, 20, 30, 40 and
        // 50 give "150", so it matches the individual values written below.
        totalLabel.text = (power + control + stability + skill + spin).ToString();
        powerLabel.text = power.ToString();
        controlLabel.text = control.ToString();
        stabilityLabel.text = stability.ToString();
        skillLabel.text = skill.ToString();
        spinLabel.text = spin.ToString();
    }
}
