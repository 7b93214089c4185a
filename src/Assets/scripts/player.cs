/*
 * Reads keyboard and on-screen button input for a top-down player that moves along one axis at a
 * time, fires bullets in the last pressed direction and reports pickups, hazards and contacts to
 * the GameManager. Update gathers input, chooses the axis and shot direction, and advances the
 * fire delay. FixedUpdate applies the velocity, and Shot spawns and pushes a bullet.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;   
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class player : MonoBehaviour
{
    public float h;
    public float v;
    Rigidbody2D rigid;
    Animator anim;
    public float Speed;
    /// <summary>
    /// Selects which axis FixedUpdate uses, so the other axis's input is ignored.
    /// </summary>
    bool isHorizontalMove;
    Vector3 dirVec;
    Vector2 dir;
    string shotdir;
    public GameManager manager;

    public GameObject bulletPrefap;

    
    AudioSource shotsound;
    public AudioClip shot;
    public float delay;
    public float delay_max;

    void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        shotsound = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Axes are read only while held or on the release frame. Otherwise h and v keep values set
        // by the on-screen buttons.
        if (Input.GetButton("Horizontal") || Input.GetButtonUp("Horizontal")) h = Input.GetAxisRaw("Horizontal");
        if (Input.GetButton("Vertical") || Input.GetButtonUp("Vertical")) v = Input.GetAxisRaw("Vertical");

        bool hDown = Input.GetButtonDown("Horizontal");
        bool vDown = Input.GetButtonDown("Vertical");
        bool hUp = Input.GetButtonUp("Horizontal");
        bool vUp = Input.GetButtonUp("Vertical");

        // The most recently pressed axis wins. On release, movement stays horizontal only if h is
        // still non-zero; for example, releasing up while holding right keeps it horizontal.
        if (hDown)
            isHorizontalMove = true;
        else if (vDown)
            isHorizontalMove = false;
        else if (hUp || vUp)
            isHorizontalMove = h != 0;

        // At most one animator parameter changes per frame, with horizontal checked first.
        if(anim.GetInteger("hAxisRaw") != h)
        {
            anim.SetInteger("hAxisRaw", (int)h);
        }
        else if(anim.GetInteger("vAxisRaw") != v)
        {
            anim.SetInteger("vAxisRaw", (int)v);
        }

        // The shot direction changes only on the frame a key goes down, not while it is held.
        if (vDown && v == 1)
        {
            dirVec = Vector3.up;
            shotdir = "up";
        }
        else if (vDown && v == -1){
            dirVec = Vector3.down;
            shotdir = "down";
        }
        else if (hDown && h == -1){
            dirVec = Vector3.left;
            shotdir = "left";
        }
        else if (hDown && h == 1){
            dirVec = Vector3.right;
            shotdir = "right";
        }

        if (Input.GetButtonDown("Jump"))
        {
            Shot();
        }

        delay += Time.deltaTime;
    }
  
    void FixedUpdate()
    {
        // Example: h 1 and v 1 with isHorizontalMove true gives (1, 0) times Speed.
        Vector2 dirVec = isHorizontalMove ? 
            new Vector2(h, 0) : new Vector2(0, v);

         rigid.velocity = dirVec * Speed;
        
    }
    public void Shot()
    {
        // delay grows every frame and is reset after a shot, so shots come at least delay_max
        // seconds apart. Presses during the cooldown are ignored.
        if(delay > delay_max)
        {

        shotsound.clip = shot;
        shotsound.Play();

        // Before any direction is chosen, shotdir is null, no case matches and dir keeps its zero
        // default, so the bullet gets no push.
        switch (shotdir)
        {
            case "up":
                dir = new Vector2(0, 1);
                break;
            case "down":
                dir = new Vector2(0, -1);
                break;
            case "left":
                dir = new Vector2(-1, 0);
                break;
            case "right":
                dir = new Vector2(1, 0);
                break;
        }

        GameObject shotBullet = Instantiate(bulletPrefap, gameObject.transform.position, Quaternion.identity);
        Rigidbody2D bullet_rigid = shotBullet.GetComponent<Rigidbody2D>();
        bullet_rigid.AddForce(dir * 1000f);
            delay = 0;
        }
        
    }

    /// <summary>
    /// Leaving the slowing area restores speed through the manager. Entering it calls Slow below.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Boss_attack2")
        {
           manager.Speed_return();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "key")
        {
            Destroy(col.gameObject);
            manager.EatKey();
        }

        if (col.gameObject.tag == "hp")
        {
            Destroy(col.gameObject);
            manager.EatHp();
        }

        if (col.gameObject.tag == "Boss_attack1")
        {
            Destroy(col.gameObject);
            manager.Damage();
        }

        if (col.gameObject.tag == "Boss_attack2")
        {
            manager.Slow();
        }
    }

    /// <summary>
    /// Runs each physics step while contact lasts, so Damage is requested repeatedly during
    /// contact.
    /// </summary>
    void OnCollisionStay2D(Collision2D col2)
    {
        if (col2.gameObject.tag == "mob")
        {

            manager.Damage();
        }

        if (col2.gameObject.tag == "BOSS")
        {
            
            manager.Damage();
        }

        if (col2.gameObject.tag == "GATE")
        {         
            manager.Save();
        }

    }
    /// <summary>
    /// Vertical buttons set v and the shot direction but not the axis flag. They move the player
    /// only once isHorizontalMove is false.
    /// </summary>
    public void UP_btn()
    {
        v = 1;
        shotdir = "up";
    }
    public void DOWN_btn()
    {
        v = -1;
        shotdir = "down";
    }
    public void LEFT_btn()
    {
        isHorizontalMove = true;
        h = -1;
        shotdir = "left";
    }
    public void RIGHT_btn()
    {
        isHorizontalMove = true;
        h = 1;
        shotdir = "right";
    }

    /// <summary>
    /// Zeroes v only and leaves the axis flag unchanged.
    /// </summary>
    public void V_rollback_btn()
    {
        v = 0;
    }
    /// <summary>
    /// Also clears the axis flag so that vertical input takes effect again.
    /// </summary>
    public void H_rollback_btn()
    {
        isHorizontalMove = false;
        h = 0;
    }

}
