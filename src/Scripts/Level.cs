/*
 * Loads a scene by build index for other scripts that switch scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level : MonoBehaviour
{
    public void SceneLoader(int level)
    {
        SceneManager.LoadScene(level);
    }
}
