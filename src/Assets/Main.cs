/*
 * Loads the scene at build index 2 when go_to_main is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    public void go_to_main()
    {
        SceneManager.LoadScene(2);
    }
}
