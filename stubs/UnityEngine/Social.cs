// Stands in for Unity's Social API (UnityEngine.Social.localUser), through which Google Play sign-in runs: the account is GAME_ACCOUNT="id:name".
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static LocalUser user = new LocalUser();

        /// <summary>A new start of the player is signed out.</summary>
        internal static void Reset() { user = new LocalUser(); }

        public static ILocalUser localUser
        {
            get { return user; }
        }

        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public string id { get; private set; }

            public LocalUser()
            {
                id = "";
            }

            /// <summary>Answers on the next frame: true with GAME_ACCOUNT set, false without.</summary>
            public void Authenticate(Action<bool> callback)
            {
                Engine.Post(() =>
                {
                    string account = Environment.GetEnvironmentVariable("GAME_ACCOUNT");
                    if (!string.IsNullOrEmpty(account))
                    {
                        int colon = account.IndexOf(':');
                        id = colon < 0 ? account : account.Substring(0, colon);
                        authenticated = true;
                    }
                    if (callback != null) callback(authenticated);
                });
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string id { get; }
    }
}
