/*
 * On a Player collision, waits 0.25 s and then loads scene 7 in easy mode or scene 3 otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour
{
    public GameManager manager;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            Invoke("Complete", 0.25f);
        }
    }
    public void Complete()
    {
        if (manager.easy_mode == 1)
        {
            SceneManager.LoadScene(7);
            return;
        }
        SceneManager.LoadScene(3);
    }
}
