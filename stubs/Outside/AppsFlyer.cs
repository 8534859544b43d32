// Stand-in for the AppsFlyer analytics SDK that SWF calls: it only keeps the values it is given; nothing is sent.
public static class AppsFlyer
{
    public static string appsFlyerKey { get; private set; }
    public static string appID { get; private set; }
    public static string devKey { get; private set; }
    public static string callbackObject { get; private set; }

    public static void setAppsFlyerKey(string key) { appsFlyerKey = key; }

    public static void setAppID(string appId) { appID = appId; }

    public static void init(string key, string callbackObjectName)
    {
        devKey = key;
        callbackObject = callbackObjectName;
    }

    internal static void Reset()
    {
        appsFlyerKey = null;
        appID = null;
        devKey = null;
        callbackObject = null;
    }
}
