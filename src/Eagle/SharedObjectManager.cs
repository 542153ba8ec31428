/*
 * Keeps a single global name-to-object dictionary through which callers hand values to one
 * another. Register overwrites any existing entry. The type-based overloads use the short type
 * name as the key, and Get returns null for missing names.
 */
namespace Eagle
{
using System;
using System.Collections.Generic;

public class SharedObjectManager
{
    private IDictionary<string, object> sharedObjects = new Dictionary<string, object>();

    private static SharedObjectManager instance;
    public static SharedObjectManager Instance
    {
        get
        {
            if (instance == null) instance = new SharedObjectManager();
            return instance;
        }
    }

    public static string Register(string name, object sharedObject)
    {
        if (Instance.sharedObjects.ContainsKey(name))
        {
            Instance.sharedObjects[name] = sharedObject;
        }
        else
        {
            Instance.sharedObjects.Add(name, sharedObject);
        }
        return name;
    }

    public static string Register(object sharedObject)
    {
        // Keyed by the runtime type's short name, so Get<T> finds the object only when T has that
        // exact name; same-named types in different namespaces share one slot.
        return Register(sharedObject.GetType().Name, sharedObject);
    }

    public static void Unregister(string name)
    {
        Instance.sharedObjects.Remove(name);
    }

    public static void Unregister<Type>()
    {
        Unregister(typeof(Type).Name);
    }

    public static object Get(string name)
    {
        return Instance.sharedObjects.ContainsKey(name) ? Instance.sharedObjects[name] : null;
    }

    public static Type Get<Type>() where Type : class
    {
        return Get(typeof(Type).Name) as Type;
    }
}
}
