/*
 * Moves a panel toward its spring target each step and snaps onto the target once the remaining
 * squared distance drops below a threshold scaled from the starting distance. The clip offset is
 * shifted opposite to each move so the clipping area keeps its on-screen place, and scroll bars
 * are refreshed.
 */
using UnityEngine;

public class CustomThresholdSpringPanel : SpringPanel
{
    private UIPanel mPanel;
    private Transform mTrans;
    private UIScrollView mDrag;
    private float mThreshold = 0.0f;

    void Start()
	{
        mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIScrollView>();
		mTrans = transform;
    }

    void OnEnabled()
	{
        mThreshold = 0.0f;
    }

	protected override void AdvanceTowardsPosition()
	{
		float   delta   = RealTime.deltaTime;

        if ( mThreshold == 0.0f )
		{
            // The threshold is 0.000025 of the starting squared distance, so a 200-unit move gives
            // 40000 * 0.000025 = 1.
            mThreshold = (target - mTrans.localPosition).sqrMagnitude * 0.000025f;
        }

        // The 0.01 floor keeps the snap reachable for short moves.
        if ( mThreshold < 0.01f )
		{
            mThreshold = 0.01f;
        }

		bool    finished = false;
        Vector3 before   = mTrans.localPosition;
		Vector3 after    = NGUIMath.SpringLerp(mTrans.localPosition, target, strength, delta);
		
        if ((after - target).sqrMagnitude < mThreshold)
		{
            after = target;
            // Zeroing lets the next run recompute the threshold from its own starting distance.
            mThreshold = 0.0f;
            enabled = false;
			finished = true;
		}

		mTrans.localPosition = after;
		Vector3 offset = after - before;
		Vector2 co = mPanel.clipOffset;
		co.x -= offset.x;
		co.y -= offset.y;
		mPanel.clipOffset = co;
		
        if (mDrag != null)
            mDrag.UpdateScrollbars(false);

		if (finished && onFinished != null)
		{
			current = this;
			onFinished();
			current = null;
		}
	}
}
