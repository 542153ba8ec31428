/*
 * Equipment traits: variation bits, main parameters and score types measured against par.
 */
using UnityEngine;

using Eagle.Gimmick;

namespace IxreLix.Network
{
	public enum EQUIPMENT_VARIATION_BIT
	{
		/// <summary>
		/// Each bit is a distinct power of two, so bits can be combined with OR; with no Flags
		/// attribute, a combined value prints as a number.
		/// </summary>
		NONE		= 0,
		LONG			= 1,
		LOOSE		= 2,
		HAT			= 4,
		HAT_MINI		= 8,
		HOOD			= 16,
		FULLFACE	= 32,
		ATTACHMENT          = 64,
		FOREHEAD		= 128,
		EAR			= 256,
		MOUTH		= 512,
		EYE			= 1024,
		HIP			= 2048,
		BACK		= 4096,
		BREAST		= 8192,
	};
	
	public enum MAIN_PARAMETER
	{
		NONE,
		SKILL_POWER,
		POWER,
		CONTROL,
		SPIN,
		STABILITY,
	}
	public enum SCORE_TYPE
	{
		/// <summary>
		/// Values count strokes relative to par, and HOLE_IN_ONE sits far outside that scale at
		/// -99.
		/// </summary>
		BOGEY = 1,
		PAR = 0,
		BIRDIE = -1,
		EAGLE = -2,
		ALBATROSS = -3,
		CONDOR = -4,
		HOLE_IN_ONE = -99,
	};
}
