/*
 * Counts bullet hits on an obstacle and destroys the obstacle once its hit points run out. Each
 * hit also flashes the sprite black for a tenth of a second.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;   
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class obstacle : MonoBehaviour
{

    public int ob_hp;
    private SpriteRenderer color_change; 

    void Awake()
    {
       
        color_change = GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "bullet")
        {
            Destroy(other.gameObject);
            Hit();
        }
    }
    void Hit()
    {
        // With ob_hp at 3, the third bullet brings it to 0 and destroys the object.
        ob_hp--;

        if (ob_hp <= 0)
        {
            
            Destroy(gameObject);
        }
        

        color_change.color = new Color(0,0,0);
        Invoke("color_return", 0.1f);

    }
    void color_return()
    {
        color_change.color = new Color(1, 1, 1);
    }
}
