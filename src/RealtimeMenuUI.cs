/*
 * Switches the multiplayer overlay between its states by turning its panels, countdown label and
 * screen cover on or off. Each handled state sets every object explicitly, so the result does not
 * depend on the previous state. Awake sets the cover's alpha and starts hidden.
 * SetCupInCountDownTime writes only the whole-number part of the value it is given.
 */
using System;
using UnityEngine;

/// <summary>
/// マルチプレイのメニュー
/// </summary>
public class RealtimeMenuUI : MonoBehaviour
{
    public enum State
    {
        None,
        Hide,
        Wait,
        Go,
        CupInCountDown,
    }

	[SerializeField]
	private GameObject startPanel;
    [SerializeField]
    private GameObject waitObject;
    [SerializeField]
    private GameObject requireStartObject;
    [SerializeField]
    private GameObject goPanel;
    [SerializeField]
    private GameObject countDownPanel;

	[SerializeField]
	private UILabel countDownLabel;

    [SerializeField]
    private FullScreenCover fullScreenCover;

    void Awake()
    {
        this.fullScreenCover.SetAlpha(70);

        // Starts with every panel and the cover turned off.
        this.SetState(State.Hide);
    }

    public void SetCupInCountDownTime(double timeRemainMilliSec)
    {
        // Keeps the text before the first '.', which truncates rather than rounds: 12.75 shows
        // "12".
        this.countDownLabel.text = timeRemainMilliSec.ToString().Split('.')[0];
    }

    public void SetState(State state)
    {
        // State.None matches no case, so the objects keep whatever state they already had.
        switch (state)
        {
            case State.Hide:
                startPanel.SetActive(false);
                waitObject.SetActive(false);
                requireStartObject.SetActive(false);
                goPanel.SetActive(false);
                countDownPanel.SetActive(false);
                // The countdown label is switched on its own, apart from countDownPanel, so both
                // must be set together.
                this.countDownLabel.gameObject.SetActive(false);
                this.fullScreenCover.gameObject.SetActive(false);
                break;
            case State.Wait:
                startPanel.SetActive(true);
                waitObject.SetActive(true);
                requireStartObject.SetActive(false);
                goPanel.SetActive(false);
                countDownPanel.SetActive(false);
                this.countDownLabel.gameObject.SetActive(false);
                this.fullScreenCover.gameObject.SetActive(true);
                break;
            case State.Go:
                startPanel.SetActive(false);
                waitObject.SetActive(false);
                requireStartObject.SetActive(false);
                goPanel.SetActive(true);
                countDownPanel.SetActive(false);
                this.countDownLabel.gameObject.SetActive(false);
                this.fullScreenCover.gameObject.SetActive(false);
                break;
            case State.CupInCountDown:
                startPanel.SetActive(false);
                waitObject.SetActive(false);
                requireStartObject.SetActive(false);
                goPanel.SetActive(false);
                countDownPanel.SetActive(true);
                this.countDownLabel.gameObject.SetActive(true);
                this.fullScreenCover.gameObject.SetActive(false);
                break;
        }
    }
}
