using UnityEngine;

namespace Eagle.Gimmick
{
	/**
	 * Defines the combine strategy for a modifier.
	 */
	public enum CalcStrategy
	{
		/// <summary>
		/// None is 0 in both enums here, the default for an unset field.
		/// </summary>
		None,
		Add,
		Multi,
		Fixed,
	}

	public enum ParameterName
	{
		None,
		Power,
		Control,
		Spin,
	}
}
