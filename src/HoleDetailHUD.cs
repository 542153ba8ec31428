/*
 * Shows one hole's number, par, distance, info text and map from a hole set. SetHoleSetData stores
 * the set's master hole codes, displays the first hole and shows a button for each nonzero code. A
 * pressed button passes its intExtra as an index into the stored codes to display that hole.
 * SetHoleSetData must run before any button press, since the codes are only stored there.
 */
using System.Collections.Generic;
using UnityEngine;

public class HoleDetailHUD : MonoBehaviour
{
    // Serialize Field
    [SerializeField]
    private UILabel holeNumberLabel;
    [SerializeField]
    private UILabel parLabel;
    [SerializeField]
    private UILabel yardLabel;
    [SerializeField]
    private UILabel holeInfoLabel;
    [SerializeField]
    private UITexture holeMaps;
    [SerializeField]
    private List<ExtraDataButton> buttonList;

    // Field
    private List<int> masterHoleCode;

    // MonoBehaviour
    void Awake()
    {
        Clear();
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps handlers from stacking when the
        // object is re-enabled.
        buttonList.ForEach(button => button.onClickButton += OnHoleSelectButton);
    }

    void OnDisable()
    {
        buttonList.ForEach(button => button.onClickButton -= OnHoleSelectButton);
    }

    // Public Method
    public void OnHoleSelectButton(ExtraDataButton button)
    {
        UpdateHoleData(button.intExtra);
    }

    public void OnCloseButton()
    {
        GameObject.DestroyImmediate(gameObject);
    }

    public void Clear()
    {
        holeNumberLabel.text = string.Empty;
        parLabel.text = string.Empty;
        yardLabel.text = string.Empty;
        holeInfoLabel.text = string.Empty;

        // Buttons stay hidden until UpdateHoleButtons shows those with a code.
        buttonList.ForEach(button => button.Hide());
    }

    public void SetHoleSetData(HOLE_SET_DATA data)
    {
        masterHoleCode = data.master_hole_code;

        UpdateHoleData(0);
        UpdateHoleButtons(data.master_hole_code);
    }

    // Private Method
    private void UpdateHoleData(int index)
    {
        // index is a position in the stored codes, not a hole code: intExtra 2 picks the third
        // code.
        var id = masterHoleCode[index];
        var holeData = MasterDataManager.Instance.Get<HoleTable>().Get(id);
        UpdateWidget(holeData);
    }

    private void UpdateWidget(HOLE_DATA data)
    {
        holeNumberLabel.text = data.hole_num.ToString();
        parLabel.text = data.par.ToString();
        yardLabel.text = data.distance.ToString();
        holeInfoLabel.text = data.GetHolelabel();
        holeMaps.mainTexture = data.PickupHoleIcon();
    }

    private void UpdateHoleButtons(List<int> list)
    {
        // The loop runs over the buttons, so list needs at least as many entries as buttonList. A
        // code of 0 marks an empty slot and hides its button.
        for (int i = 0; i < buttonList.Count; i++)
        {
            var button = buttonList[i];
            if (list[i] != 0)
            {
                button.Show();
            }
            else
            {
                button.Hide();
            }
        }
    }
}
