/*
 * Holds a down force, 15 by default, and a friction value, 2 by default, both editable in the
 * Inspector and exposed through read/write properties.
 */
using UnityEngine;

/// <summary>
/// 一部パラメータにScriptをつけるやつ
/// 最終的に数帳っぽく見えないように・・・
/// frictionは下主外0にすると、すぐ落下点に落ちてしまうので、どうにも0.05以上に
/// </summary>
public class WaterfallParam : MonoBehaviour
{
	[SerializeField]
	private float downForce = 15;
	
	public float DownForce {
		get { return downForce; }
		set { downForce = value; }
	}
	
	[SerializeField]
	private float friction = 2;
	
	public float Friction {
		get { return friction; }
		set { friction = value; }
	}

}
