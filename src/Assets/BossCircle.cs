/*
 * When a Player-tagged collider enters this trigger, sets circle_hit on boss_circle's Boss
 * component.
 */
using UnityEngine;

public class BossCircle : MonoBehaviour
{
    public GameObject boss_circle;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            boss_circle.GetComponent<Boss>().circle_hit = true;
        }
    }

}
