/*
 * Static front for one LoadingScene: Awake stores the instance and activates the loading screen,
 * and the static calls forward loads and reloads to it.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{

    [SerializeField]
    private LoadingScene loadingScene;
    private static LoadingManager Instance;



    private void Awake()
    {
        Instance = this;
        loadingScene.gameObject.SetActive(true);
    }

    public static void LoadScene(string sceneName)
    {
        Instance.loadingScene.LoadScene(sceneName);
    }

    public static void ReloadScene() {
        Instance.loadingScene.Reload();
    }
}
