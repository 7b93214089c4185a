/*
 * Button handlers: back loads build scene 2, rank loads scene 4, and exit quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Back : MonoBehaviour
{
    public void back()
    {
        SceneManager.LoadScene(2);
    }

    public void rank()
    {
        SceneManager.LoadScene(4);
    }

    public void exit()
    {
        Application.Quit();
    }

}
