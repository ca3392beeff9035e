/*
 * Loads the GameData scene asynchronously with activation held back. Meanwhile it grows a loading
 * bar's x scale toward the load percentage, then lets the scene activate once progress reaches
 * 0.9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameStartLoadingManager : MonoBehaviour {

    [SerializeField]
    private GameObject loadingBar;

    [SerializeField]
    private float speedLoad = 1;

    void Start () {
        StartCoroutine(LoadAsync());
    }

    IEnumerator LoadAsync(){
        AsyncOperation async = SceneManager.LoadSceneAsync("GameData", LoadSceneMode.Single);
        Application.backgroundLoadingPriority = ThreadPriority.High;
        // While activation is held, Unity stops progress at 0.9, so 0–0.9 is mapped to 0–100
        // percent. For example, progress 0.45 gives Round(0.5, 2) * 100 = 50 and a bar scale of
        // 0.5.
        async.allowSceneActivation = false;
        float oldPercent = 0;
        while (async.progress <= 0.9f) {
            float progress = async.progress;
            float percent = Extension.Round(progress / 0.9f, 2) * 100;
            while (oldPercent != percent) {
                // speedLoad is in percent per frame, so the default of 1 needs 100 frames to fill
                // the bar.
                oldPercent = Mathf.MoveTowards(oldPercent, percent, speedLoad);
                loadingBar.transform.localScale = new Vector3(oldPercent / 100, 1, 1);
                yield return null;
            }
            yield return new WaitForEndOfFrame();
            if (progress == 0.9f) {
                // Once activation is allowed, GameData replaces this scene in Single mode.
                async.allowSceneActivation = true;
            }
        }
    }

}
