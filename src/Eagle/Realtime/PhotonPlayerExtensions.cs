/*
 * Reads and writes a Photon player's custom properties keyed by PlayerProperty. The actual key is
 * always the enum member's name string. Writes gather all entries into one Hashtable for a single
 * SetCustomProperties call. Reads log a missing key but still return the indexed value, and typed
 * helpers convert it to a state, an int list or any T.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using ExitGames.Client.Photon;

namespace Eagle.Realtime
{
    using Debug = UnityEngine.Debug;
    public static class PhotonPlayerExtensions
    {
        public static void SetProperty(this PhotonPlayer player, Dictionary<PlayerProperty, object> dictionary)
        {
            Hashtable tmp = new Hashtable();
            foreach (var pair in dictionary)
            {
                tmp.Add(pair.Key.ToString(), pair.Value);
            }

            player.SetCustomProperties(tmp);
        }

        public static void SetProperty(this PhotonPlayer player, PlayerProperty k, object v)
        {
            player.SetProperty(new Dictionary<PlayerProperty, object>() { { k, v } });
        }

        public static object GetProperty(this PhotonPlayer player, PlayerProperty k)
        {
            // Only logs; the lookup below runs regardless.
            if (!player.customProperties.ContainsKey(k.ToString()))
            {
                Debug.Log(string.Format("customProperties[\"{0}\"] has no value PlayerID: {1} ", k, player.ID));
            }

            return player.customProperties[k.ToString()];
        }

        public static void SetPlayerStateProperty(this PhotonPlayer player, PlayerState state)
        {
            // Stored as the enum name string, which GetPlayerStateProperty turns back into a
            // PlayerState with Enum.Parse.
            player.SetProperty(PlayerProperty.PlayerState, state.ToString());
        }

        public static PlayerState GetPlayerStateProperty(this PhotonPlayer player)
        {
            var state = player.GetProperty(PlayerProperty.PlayerState);

            if (state == null)
            {
                // A null stored value reads as PlayerState.None.
                return PlayerState.None;
            }

            // Enum.Parse throws if the stored string is not a PlayerState member name.
            return (PlayerState)Enum.Parse(typeof(PlayerState), (string)state);
        }

        public static List<int> GetIntList(this PhotonPlayer player, PlayerProperty k, int? initialLength = null)
        {
            if (!player.customProperties.ContainsKey(k.ToString()))
            {
                Debug.Log(string.Format("customProperties[\"{0}\"] has no value PlayerID: {1} ", k, player.ID));
            }

            var intArray = player.customProperties[k.ToString()];

            // With initialLength 3, a null value becomes a new zero-filled int[3], giving [0, 0,
            // 0]; any non-null value must be an int[] for the cast below.
            if (intArray == null && initialLength.HasValue)
            {
                intArray = new int[initialLength.Value];
            }

            return ((int[])intArray).ToList();
        }

        public static bool ContainsPlayerPropertyKey(this Hashtable hashTable, PlayerProperty key)
        {
            return hashTable.ContainsKey(key.ToString());
        }

        public static T GetValue<T>(this Hashtable hashTable, PlayerProperty key)
        {
            var value = hashTable[key.ToString()];

            if (value != null)
            {
                // A direct cast, so a boxed value type must match T exactly; null gives
                // default(T), such as 0 for int.
                return (T)value;
            }

            return default(T);
        }
    }
}
