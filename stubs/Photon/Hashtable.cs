// Stand-in for the Photon network kit's property table (not the real kit): room and player custom
// properties are keyed by any object.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        /// <summary>As Photon's table: a missing key reads as null instead of throwing.</summary>
        public new object this[object key]
        {
            get
            {
                object value;
                TryGetValue(key, out value);
                return value;
            }
            set { base[key] = value; }
        }
    }
}
