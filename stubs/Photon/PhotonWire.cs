// Stand-in for the Photon network kit's wire format (not the real kit): what a value looks like after it has
// crossed the network. Photon serializes an enum as its underlying number, copies arrays and tables, sends
// PUN's registered Unity types (Vector2/3, Quaternion) by value and a PhotonPlayer as its id; any other type
// cannot be serialized and the send fails.
using System;
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

internal static class PhotonWire
{
    /// <summary>The value another client receives for this one.</summary>
    public static object Copy(object value)
    {
        if (value == null) return null;
        Type type = value.GetType();
        if (type.IsEnum) return Convert.ChangeType(value, Enum.GetUnderlyingType(type));
        if (type.IsPrimitive || value is string) return value;
        if (value is Vector2 || value is Vector3 || value is Quaternion || value is PhotonPlayer) return value;
        Hashtable table = value as Hashtable;
        if (table != null)
        {
            Hashtable copy = new Hashtable();
            foreach (KeyValuePair<object, object> pair in table) copy[Copy(pair.Key)] = Copy(pair.Value);
            return copy;
        }
        Array array = value as Array;
        if (array != null && array.Rank == 1)
        {
            Type element = type.GetElementType();
            if (element.IsEnum) throw new InvalidOperationException("cannot serialize(): " + type);
            Array copy = Array.CreateInstance(element, array.Length);
            for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i)), i);
            return copy;
        }
        throw new InvalidOperationException("cannot serialize(): " + type);
    }

    /// <summary>Only the string keys of a property set, values as sent (PUN's StripToStringKeys, then the wire).</summary>
    public static Hashtable CopyStringKeys(Hashtable properties)
    {
        Hashtable copy = new Hashtable();
        if (properties == null) return copy;
        foreach (KeyValuePair<object, object> pair in properties)
        {
            if (pair.Key is string) copy[pair.Key] = Copy(pair.Value);
        }
        return copy;
    }

    /// <summary>Two values the server sees as equal (matchmaking compares what was sent).</summary>
    public static bool SameOnWire(object a, object b)
    {
        return object.Equals(Copy(a), Copy(b));
    }
}
