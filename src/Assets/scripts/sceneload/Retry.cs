/*
 * Loads scenes by build index, one method for each index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Retry : MonoBehaviour
{
   public void restart()
   {
       SceneManager.LoadScene(0);
   }

   public void restart2()
   {
       SceneManager.LoadScene(5);
   }

   public void story_easy()
    {
        SceneManager.LoadScene(9);
    }
    public void story_rank()
    {
        SceneManager.LoadScene(8);
    }
}
