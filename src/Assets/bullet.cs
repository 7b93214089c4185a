/*
 * Destroys its object 0.7 seconds after its first Update.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
   void Update()
    {
        Destroy(gameObject, 0.7f);
    }
}
