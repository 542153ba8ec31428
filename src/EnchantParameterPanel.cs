/*
 * Side panel for enchant parameters. It switches between a description view and a view of the
 * item's existing enchant parameter, shows the possible range of each stat and a gold amount, and
 * slides and fades in and out through one TweenAlpha and one TweenPosition. Tween durations are
 * cached in Awake, because the instant ShowNow zeroes them and the animated Show and Hide must not
 * stay instant afterwards. Start puts the panel into the None state, which clears every label.
 */
using UnityEngine;
using IxreLix.Network;

public class EnchantParameterPanel : MonoBehaviour {

    public enum ePARAMETERSTATE : byte {
        None,
        ParamDescription,
        ParamExist,
    }

    [SerializeField] private TweenAlpha tweenAlpha = null;
    [SerializeField] private TweenPosition tweenPosition = null;

    [SerializeField] private GameObject parameterDescription = null;
    [SerializeField] private UILabel parameterDescriptionLabel = null;
    
    [SerializeField] private GameObject existingParameter = null;
    [SerializeField] private UILabel existingParameterNameLabel = null;
    [SerializeField] private UISprite existingParameterIcon = null;
    [SerializeField] private UILabel existingParameterLabel = null;

    [SerializeField] private UILabel paramLabelSkillPower = null;
    [SerializeField] private UILabel paramLabelPower = null;
    [SerializeField] private UILabel paramLabelControl = null;
    [SerializeField] private UILabel paramLabelSpin = null;
    [SerializeField] private UILabel paramLabelStability = null;
    [SerializeField] private UILabel goldLabel = null;

    /// <summary>
    /// Inspector durations are kept here because ShowNow overwrites the tweens' own durations with
    /// 0.
    /// </summary>
    private float positionDurationChache = 0.0f;
    private float alphaDurationChache = 0.0f;
    
    private void Awake() {
        positionDurationChache = tweenPosition.duration;
        alphaDurationChache = tweenAlpha.duration;
    }

	private void Start () {
        SetState(ePARAMETERSTATE.None);
	}

    public void SetState(ePARAMETERSTATE state) {
        if(ePARAMETERSTATE.ParamDescription == state) {
            SetParamDescriptionVisible(true);
            SetExistParamPanelVisible(false);
        } else if(ePARAMETERSTATE.ParamExist == state) {
            SetParamDescriptionVisible(false);
            SetExistParamPanelVisible(true);
        } else if(ePARAMETERSTATE.None == state) {
            // None shows the same views as ParamDescription but also empties the
            // existing-parameter labels and the range and gold labels.
            SetParamDescriptionVisible(true);
            SetExistParamPanelVisible(false);
			ClearExistParamPanelValues();
            ClearParamAndGoldLabels();
        }
    }

    public void SetSkillPowerRange(int _from, int to) {
        SetRange(paramLabelSkillPower, _from, to);
    }
    public void SetPowerRange(int _from, int to) {
        SetRange(paramLabelPower, _from, to);
    }
    public void SetControlRange(int _from, int to) {
        SetRange(paramLabelControl, _from, to);
    }
    public void SetSpinRange(int _from, int to) {
        SetRange(paramLabelSpin, _from, to);
    }
    public void SetStabilityRange(int _from, int to) {
        SetRange(paramLabelStability, _from, to);
    }
    public void SetGold(int gold) {
        goldLabel.text = gold.ToString();
    }
    private void SetRange(UILabel label, int _from, int to) {
        // For example, a from of 3 and a to of 10 shows "+3~10".
        label.text = string.Format("+{0}~{1}", _from, to);
    }

    private void SetParamDescriptionVisible(bool visible) {
        parameterDescription.SetActive(visible);
    }

    /// <summary>
    /// Fills the existing-parameter view from the item; SetState(ParamExist) is what makes that
    /// view visible.
    /// </summary>
    public void SetExistParamPanelValues(CharacterItemInfo item) {
        existingParameterNameLabel.text = item.GetEnchantParamName();
        existingParameterIcon.spriteName = item.GetEnchantParamIconName();
		existingParameterLabel.text = item.GetEnchantParam().ToString();
    }

	private void ClearExistParamPanelValues() {
		existingParameterNameLabel.text = string.Empty;
		existingParameterIcon.spriteName = string.Empty;
		existingParameterLabel.text = string.Empty;
    }

    public void ClearParamAndGoldLabels() {
        paramLabelSkillPower.text = string.Empty;
        paramLabelPower.text = string.Empty;
        paramLabelControl.text = string.Empty;
        paramLabelSpin.text = string.Empty;
        paramLabelStability.text = string.Empty;
        goldLabel.text = string.Empty;
    }

    private void SetExistParamPanelVisible(bool visible) {
        existingParameter.SetActive(visible);
    }

    /// <summary>
    /// Activates the object first so the tweens can run, and restores the cached durations in case
    /// ShowNow zeroed them.
    /// </summary>
    public void Show() {
        gameObject.SetActive(true);
        tweenAlpha.duration = alphaDurationChache;
        tweenAlpha.PlayForward();
        tweenPosition.duration = positionDurationChache;
        tweenPosition.PlayForward();
    }

    /// <summary>
    /// Plays both tweens back toward their start; the GameObject stays active.
    /// </summary>
    public void Hide() {
        tweenAlpha.duration = alphaDurationChache;
        tweenAlpha.PlayReverse();
        tweenPosition.duration = positionDurationChache;
        tweenPosition.PlayReverse();
    }

    public void HideNow() {
        // Returns both tweens to their beginning without playing them, for an immediate hide;
        // durations are left as they are.
        tweenAlpha.ResetToBeginning();
        tweenPosition.ResetToBeginning();
    }

    public void ShowNow() {
        // A zero duration makes the forward play finish at once; later Show or Hide calls restore
        // the cached durations.
        tweenAlpha.duration = 0f;
        tweenAlpha.PlayForward();
        tweenPosition.duration = 0f;
        tweenPosition.PlayForward();
    }
}
