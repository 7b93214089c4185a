/*
 * Steps a start screen through three panels by swapping which one is active: tutorial moves 1 to
 * 2, notice moves 2 to 3, and notice_back returns 3 to 2.
 */
using UnityEngine;

public class Start_change : MonoBehaviour
{
    public GameObject Start_1;
    public GameObject Start_2;
    public GameObject Start_3;

    public void tutorial()
    {
        Start_2.gameObject.SetActive(true);
        Start_1.gameObject.SetActive(false);
    }
    public void notice()
    {
        Start_3.gameObject.SetActive(true);
        Start_2.gameObject.SetActive(false);
    }
    public void notice_back()
    {
        Start_2.gameObject.SetActive(true);
        Start_3.gameObject.SetActive(false);
    }

}
