/*
 * Purchase outcome: verification and then provision, each either OK or NG.
 */
using UnityEngine;

namespace IxreLix.Network
{
	public enum PURCHASE_STATUS
	{
		VERIFICATION_OK,
		VERIFICATION_NG,
		PROVISION_OK,
		PROVISION_NG,
	}
}
