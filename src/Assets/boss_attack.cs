/*
 * Destroys its object 1.5 seconds after its first Update.
 */
using UnityEngine;

public class boss_attack : MonoBehaviour
{
    private void Update()
    {
        Destroy(gameObject, 1.5f);
    }
}
