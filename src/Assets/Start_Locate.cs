/*
 * Before the first scene loads, redirects to the GameStart scene whenever the game launches in any
 * other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Start_Locate : MonoBehaviour
{
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void FirstLoad()
    {
        if (SceneManager.GetActiveScene().name.CompareTo("GameStart") != 0)
        {
            SceneManager.LoadScene("GameStart");
        }
    }
}
