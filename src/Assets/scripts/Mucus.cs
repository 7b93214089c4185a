/*
 * Hides its own object five seconds after each time it is enabled.
 */
using UnityEngine;

public class Mucus : MonoBehaviour
{
    private void OnEnable() {
        Invoke("mucus_off",5f);
    }

    void mucus_off()
    {
        gameObject.SetActive(false);
    }
}
