/*
 * Shifts both tween endpoints by the current position, making them offsets.
 */
using UnityEngine;

public class RelativeTweenPosition : TweenPosition
{
    public RelativeTweenPosition()
    {
    }

	protected override void Start()
	{
		from += value;
		to += value;
		base.Start();
	}
}
