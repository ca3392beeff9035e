/*
 * Boot-scene controller. It shows a privacy screen until acceptance is saved, then loads GamePlay
 * with map 1 when StaticData.mapCurrent is 1, or GameStart otherwise. It can also restore saved
 * preferences from a Firebase Realtime Database backup stored under "Backup/" plus the player ID.
 * The user must confirm first, and sign-in runs if needed. String-based Invoke calls chain
 * ClickAccept, Accept and WaitAcept with half-second delays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Database;
using System.Collections.Generic;

public class GameData_Manager : MonoBehaviour {

    [SerializeField]
    private GameObject privacy;
    [SerializeField]
    private GameObject loading;
    [SerializeField]
    private BoardConfirm boardConfirm;
    [SerializeField]
    private BoardNotice boardNotice;
    [SerializeField]
    private Board boardProcessing;
    [SerializeField]
    private GameObject buttonRecover;
    [SerializeField]
    private UIButton.ButtonAvatar maskRecoverButton;

    void Awake () {
		// Unity ignores targetFrameRate while vSync is on, so vSync is turned off first for the 50
		// fps cap to apply.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 50;
		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void Start () {
        // Check Has Accept
        if (SavePrefs.GetInt("AcceptGame") == 0) {
            // The privacy screen stays up until the player presses accept, which calls
            // ClickAccept.
            privacy.SetActive(true);
            loading.SetActive(false);
        }
        else {
            privacy.SetActive(false);
            Accept();
        }
	}

    public void ClickAccept() {
        // Invoke finds the method by its string name, so renaming Accept breaks this call without
        // a compile error.
        Invoke("Accept", 0.5f);
    }

    private void Accept() {
        loading.SetActive(true);

        // Storing 1 makes later launches take the else branch in Start and skip the privacy
        // screen.
        SavePrefs.SetInt("AcceptGame", 1);
        Invoke("WaitAcept", 0.5f);
    }

    private void WaitAcept() {
        // Map 1 goes straight into gameplay; any other value opens the start screen.
        if (StaticData.mapCurrent == 1) {
            LoadGame();
        }
        else {
            // Start Game
            SceneManager.LoadScene("GameStart");
        }
    }

	private void LoadGame(){
		GameSetup.map = 1;
        // Go GamePlay
        SceneManager.LoadScene("GamePlay");
	}

    public void Recover() {
        // Confirm
        boardConfirm.Confirm ("Do you want to recover old data by logging into google play and agreeing to our terms?", () => {
            // Load Data From Google Play
            RecoverAccept ();
        });
    }

    private void RecoverAccept() {
        // When not signed in, the processing board covers the sign-in. A failed sign-in shows a
        // localized notice and does not attempt any restore.
        if (!ServiceManager.IsSignInService()) {
            boardProcessing.Open();
            ServiceManager.SignInService(success => {
                boardProcessing.Close();
                if (success) {
                    RecoverAction (StaticData.playerID);
                } else {
                    boardNotice.ShowInfo (GetText("noSignInGoogleRequest"), 1);
                }
            });
        } else {
            RecoverAction (StaticData.playerID);
        }
    }

    private void RecoverAction(string id) {
        // With no player ID the method returns quietly and the processing board never opens.
        if (string.IsNullOrEmpty (id))
            return;
        // The download starts inside the Open callback, so it runs only after the board has
        // opened.
        boardProcessing.Open(() => {
            FirebaseDatabaseManager.Instance.DownloadDatabse("Backup/" + id, dataSnapshot => {
                // A missing snapshot or a null value means there is no backup. In that case the
                // user is told, and the recover button is disabled.
                if (dataSnapshot != null && dataSnapshot.Value != null) {
                    List<DataSnapshot> snapshots = new List<DataSnapshot>(dataSnapshot.Children);
                    // All local PlayerPrefs are wiped before the backup is written back. Any key
                    // absent from the backup does not survive the restore.
                    PlayerPrefs.DeleteAll ();
                    // save data
                    for (int i = 0; i < snapshots.Count; i++) {
                        string key = snapshots [i].Key;
                        Debug.Log (key);
                        string value = snapshots [i].GetRawJsonValue ();
                        // Each typed child holds a JSON object of name-to-value pairs, and child
                        // keys other than the three handled here are skipped. For example, KeyInt
                        // {"x":5} becomes SavePrefs.SetInt("x", 5).
                        if (snapshots[i].Key == "KeyFloat") {
                            var keyValue = JsonParse.FromJson<Dictionary<string, float>> (value);
                            // Get List Key
                            List<string> keys = new List<string> (keyValue.Keys);
                            for (int j = 0; j < keys.Count; j++) {
                                string keyFloat = keys [j];
                                SavePrefs.SetFloat (keyFloat, keyValue [keyFloat]);
                            }
                        }

                        if (snapshots[i].Key == "KeyInt") {
                            var keyValue = JsonParse.FromJson<Dictionary<string, int>> (value);
                            // Get List Key
                            List<string> keys = new List<string> (keyValue.Keys);
                            for (int j = 0; j < keys.Count; j++) {
                                string keyInt = keys [j];
                                SavePrefs.SetInt (keyInt, keyValue [keyInt]);
                            }
                        }

                        if (snapshots[i].Key == "KeyString") {
                            var keyValue = JsonParse.FromJson<Dictionary<string, string>> (value);
                            // Get List Key
                            List<string> keys = new List<string> (keyValue.Keys);
                            for (int j = 0; j < keys.Count; j++) {
                                string keyString = keys [j];
                                SavePrefs.SetString (keyString, keyValue [keyString]);
                            }
                        }
                    }
                    // Marks the start sequence as done, so GameStart_Manager.Start skips its
                    // first-start branch.
                    GameStart_Manager.start = true;
                    LoadingManager.LoadScene("GameMenu");
                }
                else {
                    // The board is hidden by deactivating its object rather than through Close.
                    boardProcessing.gameObject.SetActive(false);
                    boardNotice.ShowInfo ("Your google play account has no data", 1);
                    ActiveButtonRecover(false);
                }
            });
        });
    }
    string GetText(string key) {
        return language.LanguageManager.GetText(key);
    }
    private void ActiveButtonRecover(bool active) {
        // Without the collider the button can no longer be clicked. Sprite 1 shows the disabled
        // look and sprite 0 the active one.
        buttonRecover.GetComponent<Collider2D>().enabled = active;
        maskRecoverButton.SetSprite(active ? 0 : 1);
    }
}
