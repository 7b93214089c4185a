/*
 * Shows Message whenever a Player-tagged object collides with this object.
 */
using UnityEngine;

public class Easter_Egg : MonoBehaviour
{
    public GameObject Message;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            Message.gameObject.SetActive(true);
        }
    }
    }
