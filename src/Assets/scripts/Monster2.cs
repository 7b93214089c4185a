/*
 * Steers a second enemy type toward the player after its first bullet hit, using the same
 * one-axis-at-a-time chase as Monster. Move chooses a direction code from axis alignment with the
 * player and from pending wall flags. MoveSet checks for a wall on that side with a one-unit
 * raycast, and the resulting units times Speed become the Rigidbody2D velocity. On death it awards
 * 150 points and spawns mucusPrefap where it stood.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;   
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Monster2 : MonoBehaviour
{

    /// <summary>
    /// Direction code for MoveSet: 1 left, 2 right, 3 up, 4 down, 0 stop. It persists between
    /// frames until a rule in Move overwrites it.
    /// </summary>
    public int status = 1;
    public int mob_hp;
    private Vector3 vec;
    public GameManager manager;
    
    /// <summary>
    /// False until a bullet hits, which keeps the monster idle before then.
    /// </summary>
    public bool circle_hit;

    private Rigidbody2D rigid;
    public float Speed;

    private Animator anim;

    /// <summary>
    /// Velocity units for x and y, each -1, 0 or 1. The idle axis keeps its previous value until
    /// alignment or a raycast resets it.
    /// </summary>
    public int isXCol;
    public int isYCol;

    /// <summary>
    /// Blocks new steering in MoveSet and status changes from alignment for up to 0.3 s after a
    /// wall is found.
    /// </summary>
    public bool moveLock;
    /// <summary>
    /// Accumulates only during a lock. Only the three-reversal branches reset it to 0.
    /// </summary>
    public float timer;

    /// <summary>
    /// Wall-seen flags from the raycasts, turned into reversals by Move after 0.2 s of lock time.
    /// </summary>
    public bool leftCol;
    public bool rightCol;
    public bool upCol;
    public bool downCol;

    public int xColCount;
    public int yColCount;

    /// <summary>
    /// When true, all steering in Move is skipped and the last velocity units carry on.
    /// </summary>
    public bool switchValue;

    public SpriteRenderer color_change;  
    /// <summary>
    /// Spawned at this monster's position when it dies.
    /// </summary>
    public GameObject mucusPrefap;

    void Awake()
    {
        anim = GetComponent<Animator>();
        rigid = GetComponent<Rigidbody2D>();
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
        circle_hit = true;

        // Damage per hit is 2 in easy mode and 1 otherwise. For example, mob_hp 4 dies in two easy
        // hits or four normal ones.
        if(manager.easy_mode == 1)
        {
            mob_hp = mob_hp - 2;
        }
        else
        {
            mob_hp--;
        }
        // Flashes black, and color_return restores white 0.1 s later through a by-name Invoke.
        color_change.color = new Color(0,0,0);
        Invoke("color_return", 0.1f);

        if (mob_hp <= 0)
        {
            // Destroy takes effect only at the end of the frame, so Summon_Mucus can still read
            // this object's position afterwards.
            manager.Score_Add(150);
            Destroy(gameObject);
            Summon_Mucus();
        }

    }
    void color_return()
    {
        color_change.color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Nothing happens before the first hit. After it, Move runs every frame, and timer grows only
    /// while locked.
    /// </summary>
    void Update()
    {
        if (circle_hit)
        {
            Move();

            if (moveLock)
            {
                timer += Time.deltaTime;
            }
        }
    }
    void Move()
    {
        // Example: player at (6, 3.05), monster at (2, 3). The y gap of 0.05 is within 0.15, so
        // the second check zeroes isYCol and, with the player to the right, sets status 2.
        vec = manager.player.gameObject.transform.position;

        Vector3 vec2 = gameObject.transform.position;

        if (switchValue == false)
        {
            // The x alignment test picks up or down. The y test below runs after it, so its left
            // or right choice overrides when both match.
            if (vec.x + 0.15f >= vec2.x && vec.x - 0.15f <= vec2.x)
            {
                isXCol = 0;

                if (vec.y > vec2.y && moveLock == false)
                {
                    status = 3;
                }
                else if (vec.y < vec2.y && moveLock == false)
                {
                    status = 4;
                }
            }
            if (vec.y + 0.15f >= vec2.y && vec.y - 0.15f <= vec2.y)
            {
                isYCol = 0;

                if (vec.x > vec2.x && moveLock == false)
                {
                    status = 2;
                }
                else if (vec.x < vec2.x && moveLock == false)
                {
                    status = 1;
                }
            }
            // After 0.2 s of locked time, each wall flag reverses the direction, unlocks steering
            // and adds one to that axis's count. Later flags here override earlier ones.
            if (timer >= 0.2f)
            {
                if (leftCol)
                {
                    status = 2;
                    moveLock = false;
                    leftCol = false;
                    xColCount++;
                }
                if (rightCol)
                {
                    status = 1;
                    moveLock = false;
                    rightCol = false;
                    xColCount++;
                }
                if (upCol)
                {
                    status = 4;
                    moveLock = false;
                    upCol = false;
                    yColCount++;
                }
                if (downCol)
                {
                    status = 3;
                    moveLock = false;
                    downCol = false;
                    yColCount++;
                }
            }
            // Three reversals on x force up; otherwise three on y force left. Either way, the
            // counts and timer go back to 0.
            int tempCount = 3;
            if (xColCount >= tempCount)
            {
                status = 3;
                xColCount = 0;
                yColCount = 0;
                timer = 0;
            }
            else if (yColCount >= tempCount)
            {
                status = 1;
                xColCount = 0;
                yColCount = 0;
                timer = 0;
            }
            MoveSet(status);
        }

        // Direct velocity assignment, so no momentum carries over between frames.
        Vector2 nextVec = new Vector2(isXCol, isYCol);
        rigid.velocity = nextVec * Speed;
    }
    /// <summary>
    /// Does nothing while locked. Otherwise, each move case raycasts the chosen side (unless
    /// switchValue is set) and sets the animator's hAxisRaw and vAxisRaw to match.
    /// </summary>
    void MoveSet(int status)
    {
        if (moveLock == false)
        {
            switch (status)
            {               
                case 0:
                    isXCol = 0;
                    isYCol = 0;
                    break;
                case 1:
                    if (switchValue == false)
                    {
                        isXCol = RaycastLeft();
                    }
                    anim.SetInteger("hAxisRaw", -1);
                    anim.SetInteger("vAxisRaw", 0);
                    break;
                case 2:
                    if (switchValue == false)
                    {
                        isXCol = RaycastRight();
                    }
                    anim.SetInteger("hAxisRaw", 1);
                    anim.SetInteger("vAxisRaw", 0);
                    break;
                case 3:
                    if (switchValue == false)
                    {
                        isYCol = RaycastUp();
                    }
                    anim.SetInteger("vAxisRaw", 1);
                    anim.SetInteger("hAxisRaw", 0);
                    break;
                case 4:
                    if (switchValue == false)
                    {
                        isYCol = RaycastDown();
                    }
                    anim.SetInteger("vAxisRaw", -1);
                    anim.SetInteger("hAxisRaw", 0);
                    break;
            }
        }
    }
    /// <summary>
    /// Sets the lock and queues MoveLockFalse to clear it after 0.3 s.
    /// </summary>
    void MoveLock()
    {
        moveLock = true;
        Invoke("MoveLockFalse", 0.3f);
    }
    void MoveLockFalse()
    {
        moveLock = false;
    }
    /// <summary>
    /// Re-enables steering in Move.
    /// </summary>
    void SwitchOff()
    {
        switchValue = false;
    }

    /// <summary>
    /// One-unit cast left on the "wall" layer. A hit locks, sets leftCol and returns 0, and a miss
    /// returns -1. The locked branch returns -1 without casting.
    /// </summary>
    int RaycastLeft()
    {
        if (moveLock)
        {
            return -1;
        }
        else
        {
            vec = gameObject.transform.position;
            Debug.DrawRay(vec, Vector3.left * 1f, new Color(0, 1, 0));
            RaycastHit2D rayHit = Physics2D.Raycast(vec, Vector3.left, 1f, LayerMask.GetMask("wall"));

            if (rayHit.collider != null)
            {
                MoveLock();
                
                leftCol = true;
                return 0;
            }
            else
            {
                return -1;
            }
        }        
    }
    /// <summary>
    /// Right-side version: 1 when clear, 0 and rightCol on a wall.
    /// </summary>
    int RaycastRight()
    {
        if (moveLock)
        {
            return 1;
        }
        else
        {
            vec = gameObject.transform.position;
            Debug.DrawRay(vec, Vector3.right * 1f, new Color(0, 1, 0));
            RaycastHit2D rayHit = Physics2D.Raycast(vec, Vector3.right, 1f, LayerMask.GetMask("wall"));

            if (rayHit.collider != null)
            {
                MoveLock();
                
                rightCol = true;
                return 0;
            }
            else
            {
                return 1;
            }
        }        
    }
    /// <summary>
    /// Upward version: 1 when clear, 0 and upCol on a wall.
    /// </summary>
    int RaycastUp()
    {
        if (moveLock)
        {
            return 1;
        }
        else
        {
            vec = gameObject.transform.position;
            Debug.DrawRay(vec, Vector3.up * 1f, new Color(0, 1, 0));
            RaycastHit2D rayHit = Physics2D.Raycast(vec, Vector3.up, 1f, LayerMask.GetMask("wall"));

            if (rayHit.collider != null)
            {
                MoveLock();
            
                upCol = true;
                return 0;
            }
            else
            {
                return 1;
            }
        }        
    }
    /// <summary>
    /// Downward version: -1 when clear, 0 and downCol on a wall.
    /// </summary>
    int RaycastDown()
    {
        if (moveLock)
        {
            return -1;
        }
        else
        {
            vec = gameObject.transform.position;
            Debug.DrawRay(vec, Vector3.down * 1f, new Color(0, 1, 0));
            RaycastHit2D rayHit = Physics2D.Raycast(vec, Vector3.down, 1f, LayerMask.GetMask("wall"));

            if (rayHit.collider != null)
            {
                MoveLock();
                
                downCol = true;
                return 0;
            }
            else
            {
                return -1;
            }
        }        
    }

    /// <summary>
    /// Creates the prefab unrotated at the current position. Hit calls it after Destroy, which is
    /// still pending at that point.
    /// </summary>
    void Summon_Mucus()
    {
        Instantiate(mucusPrefap, gameObject.transform.position, Quaternion.identity);
    }
}
