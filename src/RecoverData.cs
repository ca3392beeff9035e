/*
 * Restores saved preferences from Backup/<playerID> in the Firebase Realtime Database, apart from
 * the profile board. After sign-in and a confirmation, it opens the processing board and downloads
 * inside that board's callback. A lost session or a missing backup closes the board and shows the
 * no-connection notice. A found backup wipes PlayerPrefs, writes its KeyFloat, KeyInt and
 * KeyString groups through SavePrefs and loads the GameMenu scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecoverData : MonoBehaviour
{
    [SerializeField]
    Board boardProcessing;

    [SerializeField]
    BoardConfirm boardConfirm;

    [SerializeField]
    BoardNotice boardNotice;

    string id
    {
        get
        {
            return StaticData.playerID;
        }
    }

    public void Recover()
    {
        if (!ServiceManager.IsSignInService())
        {
            // If sign-in fails, only a notice is shown and nothing is downloaded.
            ServiceManager.SignInService((success) =>
            {
                if (success)
                {
                    RecoverAction();
                }
                else
                {
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"), 1f);
                }
            });
        }
        else
        {
            RecoverAction();
        }
    }

    void RecoverAction()
    {
        boardConfirm.Confirm(GetText("recoverRequest"), () =>
        {
            // Unlike BoardProfile.RecoverAction, the download starts only inside the callback
            // passed to Open.
            boardProcessing.Open(() =>
            {
                // Sign-in is checked again at this point, so a session lost after confirming gives
                // the no-connection notice instead of a download.
                if (ServiceManager.IsSignInService())
                {
                    FirebaseDatabaseManager.Instance.DownloadDatabse("Backup/" + id, (Firebase.Database.DataSnapshot dataSnapshot) =>
                    {
                        // A null snapshot, or no value at the path, closes the board with the
                        // notice and leaves local data untouched.
                        if (dataSnapshot == null || dataSnapshot.Value == null)
                        {
                            boardProcessing.Close();
                            boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"), 1f);
                        }
                        else
                        {
                            var list = new List<Firebase.Database.DataSnapshot>(dataSnapshot.Children);

                            // PlayerPrefs is erased before writing, so any key missing from the
                            // backup stays deleted.
                            PlayerPrefs.DeleteAll();

                            for (int a = 0; a < list.Count; a++)
                            {
                                var json = list[a].GetRawJsonValue();
                                // Groups are matched by the child names the backup writes, in any
                                // order; other children are skipped.
                                if (list[a].Key == "KeyFloat")
                                {
                                    Dictionary<string, float> file_keys = JsonParse.FromJson<Dictionary<string, float>>(json);
                                    var keys = new List<string>(file_keys.Keys);
                                    // Each entry becomes one typed setter call; for example, a
                                    // KeyInt group with two entries makes two SetInt calls.
                                    for (int i = 0; i < keys.Count; i++)
                                    {
                                        string key = keys[i];
                                        float value = file_keys[key];
                                        SavePrefs.SetFloat(key, value);
                                    }
                                }
                                if (list[a].Key == "KeyInt")
                                {
                                    Dictionary<string, int> file_keys = JsonParse.FromJson<Dictionary<string, int>>(json);
                                    var keys = new List<string>(file_keys.Keys);
                                    for (int i = 0; i < keys.Count; i++)
                                    {
                                        string key = keys[i];
                                        int value = file_keys[key];
                                        SavePrefs.SetInt(key, value);
                                    }
                                }
                                if (list[a].Key == "KeyString")
                                {
                                    // Only the string group's raw JSON is logged before parsing.
                                    Debug.Log(json);
                                    Dictionary<string, string> file_keys = JsonParse.FromJson<Dictionary<string, string>>(json);
                                    var keys = new List<string>(file_keys.Keys);
                                    for (int i = 0; i < keys.Count; i++)
                                    {
                                        string key = keys[i];
                                        string value = file_keys[key];
                                        SavePrefs.SetString(key, value);
                                    }
                                }
                            }

                            // The processing board is not closed on success; loading the menu
                            // scene replaces it.
                            LoadingManager.LoadScene("GameMenu");
                        }
                    });
                }
                else
                {
                    boardProcessing.Close();
                    boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"), 1f);
                }
            });
        });
    }

    string GetText(string key)
    {
        return language.LanguageManager.GetText(key);
    }
}
