using Facebook.Unity;

public partial class FacebookScript
{
    /// <summary>
    /// The answer to "me/friends"; no board of the game shows the friends, so nothing is kept.
    /// </summary>
    private void OnLoadFriends(IGraphResult result)
    {
    }
}
