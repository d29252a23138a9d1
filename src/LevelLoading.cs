/*
 * When enabled, loads the selected level at once. Index 1 goes to the "Video" scene. Other indices
 * load the scene named by sceneNamePrefix plus the index, falling back to level 1 when that scene
 * is not in the build.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoading : MonoBehaviour
{
    [SerializeField] string sceneNamePrefix = "Level ";
    AsyncOperation sceneAO;
    const float LOAD_READY_PERCENTAGE = 0.9f;

    private void OnEnable () {
        if (GameManager.Instance.SelectedLevelIndex == 1)
        {
            SceneManager.LoadScene("Video");
        }
        else
        {
            // With the default prefix and index 3 this checks "Level 3"; if that scene is absent,
            // "Level 1" is loaded.
            if (Application.CanStreamedLevelBeLoaded(sceneNamePrefix + GameManager.Instance.SelectedLevelIndex))
            {
                SceneManager.LoadScene(sceneNamePrefix + GameManager.Instance.SelectedLevelIndex);
            }
            else
            {
                SceneManager.LoadScene(sceneNamePrefix + 1);
            }
        }
    }

    /// <summary>
    /// Coroutine that loads a scene asynchronously and holds activation until progress reaches 0.9.
    /// Unity's loading pauses at that point while activation is disallowed, so the coroutine then
    /// allows activation.
    /// </summary>
    IEnumerator LoadingSceneRealProgress(string sceneName)
    {
        // Begin to load the Scene you specify
        sceneAO = SceneManager.LoadSceneAsync(sceneName);
        // Don't let the Scene activate until you allow it to
        sceneAO.allowSceneActivation = false;

        while (!sceneAO.isDone)
        {
            if (sceneAO.progress >= LOAD_READY_PERCENTAGE)
                sceneAO.allowSceneActivation = true;

            yield return null;
        }
    }
}
