/*
 * When a Player-tagged collider enters the trigger, sets circle_hit on mob_circle's Monster,
 * Monster2 or Monster3 component, chosen by index 0, 1 or 2; any other index does nothing.
 */
using UnityEngine;

public class Circle : MonoBehaviour
{
    public GameObject mob_circle;
    public int index;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (index == 0)
            {
                mob_circle.GetComponent<Monster>().circle_hit = true;
            }

            if(index == 1)
            {
                mob_circle.GetComponent<Monster2>().circle_hit = true;
            }

            if(index == 2)
            {
                mob_circle.GetComponent<Monster3>().circle_hit = true;
            }
        }
    }
}
