// Stand-in for the Prime31 Google in-app billing plugin's product info (not the real plugin). No store is
// reachable here, so no product info is ever filled in: price stays null, which the game treats as a
// product whose price is unknown.
public class GoogleSkuInfo
{
    /// <summary>The price as the store formats it, e.g. "¥120".</summary>
    public string price { get; private set; }
}
