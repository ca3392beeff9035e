/*
 * Static helpers build parameter dictionaries and send play, rewarded-video and purchase events
 * through the Facebook SDK. Each event is silently dropped while FB is not initialized.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class CustomAnalytics : MonoBehaviour
{
    public static void LogEventPlayMap(int map, int level,GameMode gameMode) {
        var logParam = new Dictionary<string, object>();
        logParam["level number"] = level;
        logParam["map number"] = map;
        logParam["game mode"] = gameMode;

        // The same level, map and mode are also packed together into one ParamSend object under a
        // single key.
        logParam["parameter"] = new ParamSend { level = level, map = map, gameMode = gameMode };
        // Nothing is queued, so events logged before initialization are lost.
        if (FB.IsInitialized) {
            FB.LogAppEvent(
                "achieved_level",
                1,
            logParam
            );
        }
    }

    public static void LogWatchVideoReward(string type) {
        var logParam = new Dictionary<string, object>();
        logParam["type"] = type;
        if (FB.IsInitialized)
        {
            FB.LogAppEvent(
                "watch_video_reward",
                1,
                 logParam
            );
        }
    }

    /// <summary>
    /// The integer amount and currency code go straight to FB.LogPurchase, with the package name as
    /// the only extra parameter.
    /// </summary>
    public static void LogPurchase(string packageName, int priceAmount,string priceCurrency) {
        if (FB.IsInitialized)
        {
            var logParam = new Dictionary<string, object>();
            logParam["package_purchase"] = packageName;
            FB.LogPurchase(
                               priceAmount,
                               priceCurrency,
                               logParam
                           );
        }
    }

    public class ParamSend {
        public int map;
        public int level;
        public GameMode gameMode;
    }
}
