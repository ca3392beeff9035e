/*
 * Drives a scene transition. LoadScene activates the object, plays the "Close" animation and the
 * loading sounds, and records the target. The private steps Load (start the async load with
 * activation held) and AllowLoadScene (release it) must run in that order, followed by OnOpen and
 * OpenComplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{

    private Animator anim;
    private string sceneName;
    private AsyncOperation asyncOperation;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        

    }

    private void Start()
    {
        // Every scene load resets Time.timeScale to 1, undoing a pause carried over from the
        // previous scene.
        SceneManager.sceneLoaded += SceneManager_sceneLoaded;
    }

    private void SceneManager_sceneLoaded(Scene arg0, LoadSceneMode arg1)
    {
        if (arg0.isLoaded)
        {
            Time.timeScale = 1;
        }
    }

    public void LoadScene(string sceneName)
    {
        gameObject.SetActive(true);

        this.sceneName = sceneName;

        // Unscaled mode lets the animation run even when time scale is 0, e.g. from a pause menu.
        anim.updateMode = AnimatorUpdateMode.UnscaledTime;

        anim.Play("Close");

        AudioManager.PlaySoundStatic("LoadingClose");
        AudioManager.PlayMusicStatic("LoadingMusic");
    }

    public void Reload() {

        LoadScene(SceneManager.GetActiveScene().name);
    }

    private void Load() {
        // With activation held, the scene loads in the background but doesn't replace the current
        // one until AllowLoadScene sets the flag.
        asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        asyncOperation.allowSceneActivation = false;
    }

    /// <summary>
    /// asyncOperation is null until Load has run, so calling this first throws.
    /// </summary>
    private void AllowLoadScene() {
        asyncOperation.allowSceneActivation = true;
    }

    private void OpenComplete() {
        gameObject.SetActive(false);
    }

    private void OnOpen() {
        AudioManager.PlaySoundStatic("LoadingOpen");
    }
}
