/*
 * Forwards a named design event to GameAnalytics through a singleton that stays across scene
 * loads.
 */
using EvraTix.Common.Singleton;
using GameAnalyticsSDK;

public class GameAnalyticsManager : SingletonPersistant<GameAnalyticsManager>
{
    public void SendDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }
}
