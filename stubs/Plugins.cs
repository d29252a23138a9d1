// Stand-ins for the GameAnalytics SDK, the NativeShare plugin and the native toast plugin, which
// are not on these machines: each prints what it would send or show.
using System;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => Console.WriteLine("GameAnalytics design event: " + eventName);
    }
}

namespace ValteRex
{
    public static class Toaster
    {
        public static void ShowToast(string message) => Console.WriteLine("Toast: " + message);
    }
}

public static class NativeShare
{
    public static void Share(string text) => Console.WriteLine("Share: " + text);
}
