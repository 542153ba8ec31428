/*
 * Mirrors the player property helpers for a Photon room. RoomProperty keys are turned into their
 * enum names before they reach the room's custom properties. String-key overloads serve names
 * outside the enum. Typed reads go through the Hashtable GetValue helpers, which turn a null value
 * into default(T). CallbackOnPropertyContains runs a handler only for keys present in a given
 * table.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ExitGames.Client.Photon;
using IxreLix.Network;

namespace Eagle.Realtime
{
    using Debug = UnityEngine.Debug;
    public static class PhotonRoomExtensions
    {
        public static void SetProperty(this Room room, Dictionary<RoomProperty, object> dictionary)
        {
            Hashtable tmp = new Hashtable();
            foreach (var pair in dictionary)
            {
                tmp.Add(pair.Key.ToString(), pair.Value);
            }

            room.SetCustomProperties(tmp);
        }

        public static void SetProperty(this Room room, RoomProperty k, object v)
        {
            room.SetProperty(new Dictionary<RoomProperty, object>() { { k, v } });
        }

        /// <summary>
        /// Uses the key verbatim, so it must equal what readers later pass, including the enum name
        /// for RoomProperty-based reads.
        /// </summary>
        public static void SetProperty(this Room room, string k, object v)
        {
            Hashtable tmp = new Hashtable();
            tmp.Add(k, v);

            room.SetCustomProperties(tmp);
        }

        public static object GetProperty(this Room room, RoomProperty k)
        {
            if (!room.customProperties.ContainsKey(k.ToString()))
            {
                Debug.Log(string.Format("customProperties[\"{0}\"] has no value Room name: {1} ", k, room.name));
            }

            return room.customProperties[k.ToString()];
        }

        /// <summary>
        /// Logs a missing key, then returns default(T) for a null value through GetValue&lt;T&gt;.
        /// </summary>
        public static T GetProperty<T>(this Room room, RoomProperty k)
        {
            if (!room.customProperties.ContainsRoomPropertyKey(k))
            {
                Debug.Log(string.Format("customProperties[\"{0}\"] has no value Room name: {1} ", k, room.name));
            }

            return room.customProperties.GetValue<T>(k);
        }

        public static object GetProperty(this Room room, string k)
        {
            if (!room.customProperties.ContainsKey(k))
            {
                Debug.Log(string.Format("customProperties[\"{0}\"] has no value Room name: {1} ", k, room.name));
            }

            return room.customProperties[k];
        }

        public static bool ContainsRoomPropertyKey(this Hashtable hashTable, RoomProperty key)
        {
            return hashTable.ContainsKey(key.ToString());
        }

        /// <summary>
        /// Chosen over the PlayerProperty overload of the same name by the key's enum type; a
        /// non-null value of another type throws InvalidCastException.
        /// </summary>
        public static T GetValue<T>(this Hashtable hashTable, RoomProperty key)
        {
            var value = hashTable.GetValue(key);

            if (value != null)
            {
                return (T)value;
            }

            return default(T);
        }

        public static object GetValue(this Hashtable hashTable, RoomProperty key)
        {
            return hashTable[key.ToString()];
        }

        public static void CallbackOnPropertyContains<T>(this Hashtable hashtable, RoomProperty key, Action<T> callback = null)
        {
            // Nothing runs when the callback is omitted or the key is absent; a present key with a
            // null value still calls back with default(T).
            if (callback != null && hashtable.ContainsRoomPropertyKey(key))
            {
                callback(hashtable.GetValue<T>(key));
            }
        }
    }
}
