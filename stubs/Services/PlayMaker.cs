// Stand-in for the PlayMaker visual scripting kit (not the real kit): a PlayMakerFSM keeps its variables by
// name (GetFsmGameObject/GetFsmObject give the same variable for a name, made on first use) and records the
// events sent to it. The state graphs themselves (made in the PlayMaker editor) are not here, so no state
// runs and an event changes nothing, as an event that no transition takes does in PlayMaker.
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    readonly FsmVariables variables = new FsmVariables();

    /// <summary>The events sent to this FSM, in order.</summary>
    public readonly List<string> ReceivedEvents = new List<string>();

    public FsmVariables FsmVariables
    {
        get { return variables; }
    }

    public void SendEvent(string eventName)
    {
        ReceivedEvents.Add(eventName);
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
