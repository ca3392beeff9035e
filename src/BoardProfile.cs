/*
 * Runs the player profile board. It fills the ID, last backup time and profile fields, renames the
 * player through the on-screen keyboard and sets the national icon. It also backs up or restores
 * saved preferences under Backup/<playerID> in the Firebase Realtime Database. Backup and restore
 * each require a ServiceManager sign-in and then a confirmation, and show the processing board
 * while the network work runs. Backup sends the int, string and float preference groups as three
 * JSON uploads. Restore wipes PlayerPrefs, writes each downloaded group back through SavePrefs and
 * loads GameMenu.
 */
using Firebase.Database;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoardProfile : BoardProfileOther
{
    [SerializeField]
    Board boardProcessing;

    [SerializeField]
    BoardConfirm boardConfirm;

    [SerializeField]
    BoardNotice boardNotice;

    [SerializeField]
    ProfileDisplay profileDisplay;

    [SerializeField]
    TextMeshPro textId, textVersion;

    public void ShowBoard()
    {
        gameObject.SetActive(true);

        SetupProfile();
    }

    void SetupProfile()
    {
        // The ID label shows StaticData.playerID, the same value that id uses to build the backup
        // path.
        SetID(nameGooglePlay);

        // The version label shows the time of the last backup, which BackupAction sets to
        // DateTime.Now.
        SetVersion(StaticData.dateTimeBackup);

        ProfileInfo profile = ProfilePlayer.GetProfile();
        // The remaining fields are filled by the inherited Setup from the stored ProfileInfo.
        Setup(profile);
    }

    void SetID(string id)
    {
        textId.text = "ID: " + id;
    }

    void SetVersion(string version)
    {
        textVersion.text = GetText("version") + ": " + version;
    }

    public void Rename()
    {
        StartCoroutine(KeyBoardAction((string s) =>
        {
            // A null or empty keyboard result leaves the name unchanged.
            if(s != null && s != "")
            {
                string name = "";
                // Letters and whitespace are kept and every other character becomes '#'; for
                // example, "Ann_7" is stored as "Ann##".
                for (int a = 0; a < s.Length; a++)
                {
                    char c = s[a];
                    if (Char.IsLetter(c) || Char.IsWhiteSpace(c))
                    {
                        name += s[a];
                    }
                    else
                    {
                        name += '#';
                    }
                }
                StaticData.playerName = name;

                // Both this board and the shared ProfileDisplay are refreshed so the new name
                // appears in both places.
                SetupProfile();
                profileDisplay.Setup();
            }

        }));
    }

    IEnumerator KeyBoardAction(Action<string> onComplete)
    {
        // The keyboard opens prefilled with the current name. The coroutine polls every frame
        // until it reports Done, Canceled or LostFocus, and all but Canceled call onComplete.
        TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open(StaticData.playerName, TouchScreenKeyboardType.NamePhonePad);
        yield return new WaitUntil(() => keyboard.status == TouchScreenKeyboard.Status.Done || keyboard.status == TouchScreenKeyboard.Status.Canceled || keyboard.status == TouchScreenKeyboard.Status.LostFocus);

        if(keyboard.status != TouchScreenKeyboard.Status.Canceled)
        {
            onComplete?.Invoke(keyboard.text);
        }
    }

    public void ChangeNational()
    {
        boardNational.gameObject.SetActive(true);
    }

    public void SetIcon(SpriteRenderer spriteRenderer)
    {
        // A renderer outside the national board yields -1, which ProfileDisplay and GetIcon show
        // as the default icon.
        StaticData.iconIndex = boardNational.GetIndex(spriteRenderer);

        SetupProfile();
        profileDisplay.Setup();
    }

    string id
    {
        get
        {
            return StaticData.playerID;
        }
    }
    string nameGooglePlay
    {
        get
        {
            return StaticData.playerID;
        }
    }
    public void Backup()
    {
        if (!ServiceManager.IsSignInService())
        {
            // When not signed in, the sign-in result decides the path: success refreshes the
            // profile and continues to the backup; failure shows only a notice.
            ServiceManager.SignInService((success) =>
            {
                if (success)
                {
                    SetupProfile();

                    BackupAction();
                }
                else
                {
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"), 1f);
                }
            });
        }
        else
        {
            BackupAction();
        }
    }

    void BackupAction()
    {
        boardConfirm.Confirm(GetText("backupRequest"), () =>
        {
            if (!FirebaseDatabaseManager.CanActive())
            {
                boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"), 1f);
            }
            else
            {
                // The backup time is recorded and shown before any upload starts.
                StaticData.dateTimeBackup = DateTime.Now.ToString();
                SetVersion(StaticData.dateTimeBackup);
                // The uploads run in the callback passed to Open, and the board stays open until
                // BackupSuccess closes it.
                boardProcessing.Open(() =>
                {
                    Dictionary<string, int> keyInt = new Dictionary<string, int>();
                    var appHashIntTemp = KeyPrefs.GetDictionaryKeyInt();
                    // Counts upload callbacks. BackupSuccess runs when the third arrives, in
                    // whatever order they finish, told whether all three succeeded.
                    int countUp = 0;
                    bool success = true;
                    // Only keys listed by KeyPrefs are collected, so preferences outside its three
                    // dictionaries are not backed up.
                    var keys = new List<string>(appHashIntTemp.Keys);
                    for (int a = 0; a < keys.Count; a++)
                    {
                        string key = keys[a];
                        int value = SavePrefs.GetInt(key, appHashIntTemp[key]);
                        keyInt.Add(key, value);
                    }
                    string json = JsonParse.ToJson(keyInt);
                    // The upload path's last segment, KeyInt, KeyString or KeyFloat, is the child
                    // name RecoverAction matches when restoring.
                    FirebaseDatabaseManager.Instance.UploadDatabse("Backup/" + id + "/KeyInt", json, (bool b) =>
                    {
                        countUp++;
                        success &= b;
                        if (countUp == 3)
                        {
                            BackupSuccess(success);
                        }
                    });


                    Dictionary<string, string> keyString = new Dictionary<string, string>();
                    var appHashStringTemp = KeyPrefs.GetDictionaryKeyString();
                    keys = new List<string>(appHashStringTemp.Keys);
                    for (int a = 0; a < keys.Count; a++)
                    {
                        string key = keys[a];
                        string value = SavePrefs.GetString(key, appHashStringTemp[key]);
                        keyString.Add(key, value);
                    }
                    json = JsonParse.ToJson(keyString);
                    FirebaseDatabaseManager.Instance.UploadDatabse("Backup/" + id + "/KeyString", json, (bool b) =>
                    {
                        countUp++;
                        // Example: the int upload succeeds, the string upload fails and the float
                        // upload succeeds last. countUp reaches 3 on the float callback with
                        // success false.
                        success &= b;
                        if (countUp == 3)
                        {
                            BackupSuccess(success);
                        }
                    });


                    Dictionary<string, float> keyFloat = new Dictionary<string, float>();
                    var appHashFloatTemp = KeyPrefs.GetDictionaryKeyFloat();
                    keys = new List<string>(appHashFloatTemp.Keys);
                    for (int a = 0; a < keys.Count; a++)
                    {
                        string key = keys[a];
                        float value = SavePrefs.GetFloat(key, appHashFloatTemp[key]);
                        keyFloat.Add(key, value);
                    }
                    json = JsonParse.ToJson(keyFloat);
                    FirebaseDatabaseManager.Instance.UploadDatabse("Backup/" + id + "/KeyFloat", json, (bool b) =>
                    {
                        countUp++;
                        success &= b;
                        if (countUp == 3)
                        {
                            BackupSuccess(success);
                        }
                    });
                });
            }
        });
    }

    void BackupSuccess(bool success)
    {
        boardProcessing.Close();
        // A failed upload reports the same no-connection message as an unreachable database.
        boardNotice.ShowInfo(GetText(success ? "backupSuccess" : "noConnectionToGooglePlayRequest"), 1f);
    }

    public void Recover()
    {
        // Follows the same sign-in step as Backup before asking for confirmation.
        if (!ServiceManager.IsSignInService())
        {
            ServiceManager.SignInService((success) =>
            {
                if (success)
                {
                    SetupProfile();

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
            // Open is called without a callback here, so the download starts at once.
            boardProcessing.Open();
            FirebaseDatabaseManager.Instance.DownloadDatabse("Backup/" + id, (DataSnapshot dataSnapshot) =>
            {
                // A null snapshot, or no backup at this path, is reported as no connection, and
                // local data is not touched.
                if (dataSnapshot == null || dataSnapshot.Value == null)
                {
                    boardProcessing.Close();
                    boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"), 1f);
                }
                else
                {
                    var list = new List<DataSnapshot>(dataSnapshot.Children);

                    // PlayerPrefs is erased before writing, so any key missing from the backup
                    // stays deleted.
                    PlayerPrefs.DeleteAll();

                    for (int a = 0; a < list.Count; a++)
                    {
                        var json = list[a].GetRawJsonValue();
                        // Children are matched by name, so they may arrive in any order and other
                        // child names are skipped.
                        if (list[a].Key == "KeyFloat")
                        {
                            Dictionary<string, float> file_keys = JsonParse.FromJson<Dictionary<string, float>>(json);
                            var keys = new List<string>(file_keys.Keys);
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

                    // The processing board is not closed on this path; the scene load replaces it.
                    LoadingManager.LoadScene("GameMenu");

                    Debug.Log("Recover complete");
                }
            });
        });
    }

    string GetText(string key)
    {
        return language.LanguageManager.GetText(key);
    }
}
