using System.Collections.Generic;
using Facebook.Unity;

public partial class FacebookScript
{
    /// <summary>
    /// The player's friends from "me/friends"; a failed request keeps the previous list.
    /// </summary>
    private List<FBUSer> friends = new List<FBUSer>();

    private void OnLoadFriends(IGraphResult result)
    {
        if (result.Error == null)
        {
            friends = new List<FBUSer>();
            foreach (object data in (List<object>)result.ResultDictionary["data"])
            {
                Dictionary<string, object> friend = (Dictionary<string, object>)data;
                friends.Add(new FBUSer { playerName = friend["name"].ToString(), id = friend["id"].ToString() });
            }
        }
    }
}
