/*
 * On Awake, shows the saved Score and Time from PlayerPrefs; if no Score key is stored, both texts
 * stay unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataLoad : MonoBehaviour
{
    public Text score;
    public Text time;

    private void Awake()
    {
        Load();
    }

    public void Load()
    {
        if (PlayerPrefs.HasKey("Score"))
        {
            score.text = PlayerPrefs.GetInt("Score").ToString();
            time.text = PlayerPrefs.GetInt("Time").ToString();
        }
    }
}
