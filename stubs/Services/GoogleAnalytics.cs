// Stand-in for the Google Analytics plugin (not the real plugin): nothing is sent anywhere; every screen view
// and event the game tracks is kept in TrackedHits, in order, for the host and the tests to read.
using System.Collections.Generic;

public class GoogleAnalytics
{
    /// <summary>One tracked hit: an app view (Kind "appview", Category = the screen name) or an event.</summary>
    public class Hit
    {
        public readonly string Kind;
        public readonly string Category;
        public readonly string Action;
        public readonly string Label;
        public readonly long Value;

        public Hit(string kind, string category, string action, string label, long value)
        {
            Kind = kind;
            Category = category;
            Action = action;
            Label = label;
            Value = value;
        }

        public override string ToString()
        {
            return Kind == "appview" ? "appview " + Category : string.Format("event {0}/{1}/{2}/{3}", Category, Action, Label, Value);
        }
    }

    static readonly GoogleAnalytics instance = new GoogleAnalytics();

    public static GoogleAnalytics Instance
    {
        get { return instance; }
    }

    public readonly List<Hit> TrackedHits = new List<Hit>();

    public void TrackAppview(string screenName)
    {
        TrackedHits.Add(new Hit("appview", screenName, null, null, 0));
    }

    public void TrackEvent(string category, string action, string label, long value)
    {
        TrackedHits.Add(new Hit("event", category, action, label, value));
    }
}
