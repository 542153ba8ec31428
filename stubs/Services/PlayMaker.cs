// Stand-in for the PlayMaker visual scripting kit (not the real kit): a PlayMakerFSM keeps its variables by
// name (GetFsmGameObject/GetFsmObject give the same variable for a name, made on first use) and records the
// events sent to it. The state graphs themselves (made in the PlayMaker editor) are not here, so no state
// runs and an event changes nothing, as an event that no transition takes does in PlayMaker; only the "Call
// Static Method" actions that a prefab's graph holds (staticCalls, filled by the host's tables) run on
// their event. A tap on the FSM's object comes as the event ClickEvent, as PlayMaker's NGUI proxy sends it.
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    readonly FsmVariables variables = new FsmVariables();

    public FsmVariables FsmVariables
    {
        get { return variables; }
    }

    /// <summary>The event a tap on the FSM's object sends.</summary>
    public const string ClickEvent = "NGUI / ON CLICK";

    /// <summary>A "Call Static Method" action: on eventName, the method named "Namespace.Class.Method"
    /// runs with its parameters' default values.</summary>
    [System.Serializable]
    public class StaticCall
    {
        public string eventName;
        public string method;
    }

    public List<StaticCall> staticCalls = new List<StaticCall>();

    public void SendEvent(string eventName)
    {
        foreach (StaticCall call in staticCalls.Where(c => c.eventName == eventName).ToList())
        {
            int dot = call.method.LastIndexOf('.');
            System.Type type = System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(call.method.Substring(0, dot))).First(t => t != null);
            System.Reflection.MethodInfo method = type.GetMethods().First(m => m.IsStatic && m.Name == call.method.Substring(dot + 1) && m.GetParameters().All(p => p.HasDefaultValue));
            method.Invoke(null, method.GetParameters().Select(p => p.DefaultValue).ToArray());
        }
    }

    void OnClick()
    {
        SendEvent(ClickEvent);
    }
}

namespace HutongGames.PlayMaker
{
    public class FsmVariables
    {
        readonly Dictionary<string, FsmGameObject> gameObjects = new Dictionary<string, FsmGameObject>();
        readonly Dictionary<string, FsmObject> objects = new Dictionary<string, FsmObject>();

        public FsmGameObject GetFsmGameObject(string name)
        {
            FsmGameObject variable;
            if (!gameObjects.TryGetValue(name, out variable))
            {
                variable = new FsmGameObject();
                gameObjects.Add(name, variable);
            }
            return variable;
        }

        public FsmObject GetFsmObject(string name)
        {
            FsmObject variable;
            if (!objects.TryGetValue(name, out variable))
            {
                variable = new FsmObject();
                objects.Add(name, variable);
            }
            return variable;
        }
    }

    public class FsmGameObject
    {
        public GameObject Value { get; set; }
    }

    public class FsmObject
    {
        public Object Value { get; set; }
    }
}
