/*
 * Spawns one effect object per battle result under a given parent from the matching prefab, and
 * destroys it on request. The dictionary keeps at most one live instance per result, since
 * CreateEffect removes any earlier one first. ConvertStateID maps animation states to results,
 * with any state other than Win or Lose counting as Draw.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The effects of a battle's result (win, lose, draw), made under a parent and removed when the result
/// screens move on.
/// </summary>
public class GolfCourseResultEffect : MonoBehaviour
{
	[SerializeField]
	private GameObject winEffect;
	[SerializeField]
	private GameObject loseEffect;
	[SerializeField]
	private GameObject drawEffect;

	private readonly Dictionary<GolfCourseResultID, GameObject> effects = new Dictionary<GolfCourseResultID, GameObject>();

	public GolfCourseResultID ConvertStateID(AnimationStateID stateID)
	{
		switch (stateID)
		{
			case AnimationStateID.Win:
				return GolfCourseResultID.Win;
			case AnimationStateID.Lose:
				return GolfCourseResultID.Lose;
			default:
				return GolfCourseResultID.Draw;
		}
	}

	public void CreateEffect(GolfCourseResultID id, Transform parent)
	{
		RemoveEffect(id);
		GameObject prefab = id == GolfCourseResultID.Win ? winEffect : id == GolfCourseResultID.Lose ? loseEffect : drawEffect;
		effects[id] = NGUITools.AddChild(parent.gameObject, prefab);
	}

	public void RemoveEffect(GolfCourseResultID id)
	{
		GameObject effect;
		if (effects.TryGetValue(id, out effect))
		{
			// An effect destroyed elsewhere compares equal to null under Unity's overloaded check,
			// so only its entry is dropped.
			if (effect != null)
			{
				Destroy(effect);
			}
			effects.Remove(id);
		}
	}
}
