/*
 * Wraps the Facebook SDK in one persistent component that initializes it, logs users in and loads
 * the signed-in user's name, id and picture. Either finishing initialization with a stored session
 * or a successful login starts two Graph API requests whose callbacks fill in user and friend
 * data. App activation is reported at init and on each resume.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;

public partial class FacebookScript : MonoBehaviour
{ 
    public static FacebookScript Instance;
    private void Awake()
    {
        // The first instance survives scene loads and initializes the SDK; later copies destroy
        // their whole GameObject.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
            Init();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Init()
    {
        FB.Init(OnInitComplete);
    }

    private void OnInitComplete()
    {
        FB.ActivateApp();
        if (IsLoggedIn())
            OnLoginSuccess();
        Debug.Log("OnInitComplete");
    }

    #region Login / Logout
    public void LogIn(Action<bool> onSuccess)
    {
        FB.LogInWithReadPermissions(new List<string>() { "user_friends", "public_profile" }, (ILoginResult loginResult) =>
        {
            // The caller's callback runs before the user requests start, so localUser is still
            // unset when it receives true.
            onSuccess?.Invoke(loginResult.Error == null);

            if (loginResult.Error == null)
            {
                OnLoginSuccess();
            }
            else
            {
                Debug.Log(loginResult.Error);
            }
        });

    }

    private void OnLoginSuccess()
    {
        FB.API("me/", HttpMethod.GET, OnLoadUser);
        FB.API("me/friends", HttpMethod.GET, OnLoadFriends);
    }

    #endregion

    #region Load User

    public FBUSer localUser { get; private set; }

    private void OnLoadUser(IGraphResult result)
    {
        // localUser stays null until this request succeeds; a missing "name" or "id" key throws
        // from the dictionary lookup.
        if (result.Error == null)
        {
            localUser = new FBUSer();
            localUser.playerName = result.ResultDictionary["name"].ToString();
            localUser.id = result.ResultDictionary["id"].ToString();
            localUser.avatar = result.Texture;
        }
    }

    #endregion

    #region Log Out
    public void LogOut()
    {
        FB.LogOut();
    }
    #endregion

    public bool IsLoggedIn()
    {
        return FB.IsLoggedIn;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is false when the app returns to the foreground.
        if (!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
        }
    }

    public class FBUSer
    {
        public Texture2D avatar;
        public string playerName;
        public string id;
    }

}
