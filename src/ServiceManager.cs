using System;
using UnityEngine;

/// <summary>
/// Google Play sign-in through Unity's Social API; a successful sign-in stores the account id as
/// StaticData.playerID.
/// </summary>
public static class ServiceManager
{
    public static bool IsSignInService()
    {
        return Social.localUser.authenticated;
    }

    /// <summary>
    /// onDone may be null.
    /// </summary>
    public static void SignInService(Action<bool> onDone)
    {
        Social.localUser.Authenticate(success => {
            if (success) StaticData.playerID = Social.localUser.id;
            if (onDone != null) onDone(success);
        });
    }
}
