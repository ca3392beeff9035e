// Stands in for the Facebook SDK for Unity (Facebook.Unity): login as the FACEBOOK_ACCOUNT="id:name" account; app events are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public static class FB
    {
        private static string userId, userName;

        public static bool IsInitialized { get; private set; }

        /// <summary>A new start of the player: not initialized, logged out.</summary>
        internal static void Reset() { userId = userName = null; IsInitialized = false; }

        /// <summary>The session is not kept between runs: a run starts logged out.</summary>
        public static bool IsLoggedIn
        {
            get { return userId != null; }
        }

        public static void Init(InitDelegate onInitComplete = null)
        {
            Engine.Post(() =>
            {
                IsInitialized = true;
                if (onInitComplete != null) onInitComplete();
            });
        }

        /// <summary>Succeeds on the next frame when FACEBOOK_ACCOUNT is set; otherwise the login is cancelled with an error.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            // The permissions are ignored and no dialog is shown; the account comes from
            // FACEBOOK_ACCOUNT, split at its first colon into id and name (with no colon, both are
            // the whole value). The SDK instead asks the user to grant the listed permissions.
            Engine.Post(() =>
            {
                string account = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
                Result result = new Result();
                if (string.IsNullOrEmpty(account))
                {
                    result.Error = "Login cancelled: no Facebook account (FACEBOOK_ACCOUNT is not set)";
                }
                else
                {
                    int colon = account.IndexOf(':');
                    userId = colon < 0 ? account : account.Substring(0, colon);
                    userName = colon < 0 ? account : account.Substring(colon + 1);
                }
                if (callback != null) callback(result);
            });
        }

        public static void LogOut()
        {
            userId = null;
            userName = null;
        }

        /// <summary>Graph requests: "me" answers id and name.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            // The method and formData are ignored and nothing leaves the machine. Only the path
            // "me" gets an answer, where the SDK would send the query to the Graph API.
            Engine.Post(() =>
            {
                Result result = new Result();
                string path = query.Split('?')[0].Trim('/');
                if (!IsLoggedIn) result.Error = "Not logged in";
                else if (path == "me")
                {
                    result.ResultDictionary["id"] = userId;
                    result.ResultDictionary["name"] = userName;
                }
                else result.Error = "Unsupported request: " + query;
                if (callback != null) callback(result);
            });
        }

        public static void ActivateApp()
        {
            Engine.Print("facebook event: activate_app");
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Engine.Print("facebook event: " + logEvent + (valueToSum.HasValue ? " " + valueToSum.Value : "") + Describe(parameters));
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            Engine.Print("facebook purchase: " + logPurchase + " " + currency + Describe(parameters));
        }

        private static string Describe(Dictionary<string, object> parameters)
        {
            if (parameters == null) return "";
            return " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value).ToArray()) + "}";
        }

        private class Result : ILoginResult, IGraphResult
        {
            public string Error { get; set; }
            public IDictionary<string, object> ResultDictionary { get; private set; }
            public Texture2D Texture { get { return null; } }

            public Result()
            {
                ResultDictionary = new Dictionary<string, object>();
            }
        }
    }
}
