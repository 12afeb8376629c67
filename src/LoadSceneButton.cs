/*
 * Loads the scene named by its argument in place of the current one.
 */
using UnityEngine;

public class LoadSceneButton : MonoBehaviour
{
    public void SetLoadingScene(string sceneName)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
    }
}
