/*
 * Advances a four-panel dialogue one panel at a time, each step activating the next panel before
 * hiding the current one, and ends by loading a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TalkManager : MonoBehaviour
{
    public GameObject Talk_1;
    public GameObject Talk_2;
    public GameObject Talk_3;
    public GameObject Talk_4;

    public void Talk_change_1()
    {
        Talk_2.gameObject.SetActive(true);
        Talk_1.gameObject.SetActive(false);
    }
    public void Talk_change_2()
    {
        Talk_3.gameObject.SetActive(true);
        Talk_2.gameObject.SetActive(false);
    }
    public void Talk_change_3()
    {
        Talk_4.gameObject.SetActive(true);
        Talk_3.gameObject.SetActive(false);
    }
    public void Talk_end_easy()
    {
        // Scenes are loaded by build index, so reordering the build settings list changes which
        // scene each ending opens.
        SceneManager.LoadScene(5);
    }
    public void Talk_end_rank()
    {
        SceneManager.LoadScene(0);
    }
}
