// Stand-in for FoxAnalyticsSession, the session component of the F.O.X analytics SDK (an outside service
// that is not here): the game only attaches it to the MasterDataManager object, so it does nothing and
// nothing is sent anywhere.
using UnityEngine;

public class FoxAnalyticsSession : MonoBehaviour
{
}
