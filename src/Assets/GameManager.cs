/*
 * Holds the game state for a run. Each frame it shows the accumulated score and the whole seconds
 * elapsed. It also tracks the key flag, lives with their icons and a hit-invulnerability window,
 * sets the player's speed, and switches between field and boss music. Save stores the current
 * score and time in PlayerPrefs, which the load and upload screens read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject player;
    public Image key;
    public bool isEat;
    public bool isHit;

    public Image[] life;
    public GameObject[] boss_mucus;
    public int player_life = 5;

    public Text score;
    int score_sum;
    int score_now;

    public Text timer;
    float times;
    string time_text;
    int time_sec;

    AudioSource BGM;
    public AudioClip boss_BGM;
    public AudioClip field_BGM;

    public int easy_mode; // 이지모드는 1, 노말모드는 0

    private void Awake()
    {
        BGM = GetComponent<AudioSource>();
    }
    void Update()
    {
        times += Time.deltaTime;

        score_now = score_sum;
        time_sec = (int)times;
        time_text = time_sec.ToString();

        score.text = score_now.ToString() + " P";
        timer.text = time_text + " Sec";
    }

    public void Save()
    {

        // DeleteAll clears every stored key, not only Score and Time.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Score", score_now);
        PlayerPrefs.SetInt("Time", time_sec);
    }
    public void Score_Add(int score_in)
    {
        score_sum += score_in;
    }

    public void EatKey()
    {
        if (key.gameObject.activeSelf)
            return;

        isEat = true;
        key.gameObject.SetActive(true);
        
    }

    public void EatHp()
    {
        // An active fifth icon means lives are already full at 5. Otherwise the count goes up and
        // icon player_life-1 is shown.
        if(life[4].gameObject.activeSelf)
        { return; }

        player_life++;
        life[player_life - 1].gameObject.SetActive(true);
    }
    public void Damage()
    {
        // Further damage is ignored for 1.75 s after a hit.
        if (isHit)
            return;
        isHit = true;
        Invoke("Hit_return", 1.75f);

        if(easy_mode == 1)
        {
            // With 1 life or fewer this hit is fatal, so the mode's game-over scene loads.
            // LoadScene is not immediate, so the decrement below still runs.
            if (player_life < 2)
            {
                SceneManager.LoadScene(6); //이지모드 꽝
            }
        }
        else
        {
            if (player_life < 2)
            {
                SceneManager.LoadScene(1); //노말모드 꽝
            }
        }
        player_life--;
       
        // Icons are indexed from 0: going from 5 lives to 4 hides life[4].
        life[player_life].gameObject.SetActive(false);
    }

    void Hit_return()
    {
        isHit = false;
    }


    public void Slow()
    {
        player.GetComponent<player>().Speed = 3f;
        
    }

    public void Speed_return()
    {
        player.GetComponent<player>().Speed = 10f;
    }

    public void BGM_Change()
    {
        BGM.clip = boss_BGM;
        BGM.Play();

    }

    public void BGM_Return()
    {
        BGM.clip = field_BGM;
        BGM.Play();
    }

}
