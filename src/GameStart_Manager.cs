/*
 * Title-screen controller. It plays the start music and hides the loading overlay only on the
 * first visit, tracked by the static start flag. It asks before quitting on Escape. StartGame
 * plays the exit animation, then loads GameMenu and starts a sign-in if none is active.
 */
using UnityEngine;

public class GameStart_Manager : MonoBehaviour {

    [SerializeField]
    private GameObject loading;
    public static bool start;
    [SerializeField]
    private BoardConfirm boardConfirm;
    [SerializeField]
    private Animator startGameAnimator;

    void Start () {
        // First Start Game
        if (!start) {
            start = true;
            loading.SetActive(false);
        }
        AudioManager.PlayMusicStatic("StartMusic");
    }

    void Update () {
        // The activeSelf check stops Escape from reopening the confirm board while it is already
        // showing.
        if (Input.GetKeyUp(KeyCode.Escape) && !boardConfirm.gameObject.activeSelf) {
            boardConfirm.Confirm ("DO YOU WANT TO QUIT GAME?", () => {
                Application.Quit ();
            });
        }
    }
    public void StartGame () {
        startGameAnimator.SetTrigger("Out");
        // The 0.7 s delay gives the "Out" animation time to play before the scene changes.
        Invoke ("LoadMenu", 0.7f);
    }

    private void LoadMenu(){
        LoadingManager.LoadScene("GameMenu");
        if (!ServiceManager.IsSignInService ()) {
            // The null callback means the sign-in result is ignored here.
            ServiceManager.SignInService (null);
        }
    }
}
