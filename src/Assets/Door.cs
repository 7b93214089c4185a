/*
 * Destroys itself when a Player-tagged object collides with it after manager.isEat has been set by
 * eating the key.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public GameManager manager;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player" && manager.isEat)
        {
            Destroy(gameObject);
        }

    }
}
