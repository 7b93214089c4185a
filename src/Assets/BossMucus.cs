/*
 * Deactivates its own object 13 seconds after each time it is enabled.
 */
using UnityEngine;

public class BossMucus : MonoBehaviour
{
    private void OnEnable()
    {
        Invoke("boss_mucus_off", 13f);
    }

    void boss_mucus_off()
    {
        gameObject.SetActive(false);
    }
}
