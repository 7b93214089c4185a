/*
 * Starts a boss encounter when a Player-tagged object collides with it, then disables itself;
 * Boss_death undoes the music change, hides the wall and HP, and destroys this object.
 */
using UnityEngine;

public class Square : MonoBehaviour
{
    public GameObject boss_wall;
    public GameObject boss;
    public GameObject HP;
    public GameManager manager;
    public GameObject door_obj;
    public GameObject Black_1;
    public GameObject Black_2;

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag =="Player")
        {
            manager.BGM_Change();
            boss_wall.gameObject.SetActive(true);
            boss.gameObject.SetActive(true);
            HP.gameObject.SetActive(true);
            // Only when easy_mode is not 1 are the door and both Black objects hidden as well.
            if(manager.easy_mode != 1)
            {
                door_obj.gameObject.SetActive(false);
                Black_1.gameObject.SetActive(false);
                Black_2.gameObject.SetActive(false);
            }
            this.gameObject.SetActive(false);
        }
    }

    public void Boss_death()
    {
        manager.BGM_Return();
        boss_wall.gameObject.SetActive(false);
        HP.gameObject.SetActive(false);
        // The object is destroyed rather than deactivated, so the encounter cannot be triggered
        // again.
        Destroy(this.gameObject);
    }
}
