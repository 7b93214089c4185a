/*
 * Drives a boss that chases the player and uses four skills in turn. Update works out which side
 * of the boss the player is on and stores it in move_pos, and it advances four skill cooldown
 * timers. Think reschedules itself every 0.3 s. Once circle_hit is set, each run of Think moves
 * the boss toward move_pos and then asks Patton whether the skill picked by status may fire. A
 * failed check moves status on to the next skill, and each skill resets its own timer when it
 * fires. Bullet triggers lower boss_hp and update the gauge; at zero HP the boss is destroyed,
 * score is added and Square is activated.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss_Easy : MonoBehaviour
{
    /// <summary>
    /// Hit sets this to true; while it is false, Think only reschedules itself.
    /// </summary>
    public bool circle_hit;
    /// <summary>
    /// Unit direction parts (-1, 0 or 1) that MoveSet writes and Move multiplies by Speed to get
    /// the velocity.
    /// </summary>
    public int isXCol;
    public int isYCol;
    private bool isMove = true;

    Rigidbody2D rigid;
    Vector2 moveVec;
    Animator anim;


    public float Speed;
    public GameManager manager;
    /// <summary>
    /// Direction code set by Update: 1 left, 2 right, 3 down, 4 up. Its default of 0 makes MoveSet
    /// stop the boss.
    /// </summary>
    public int move_pos;
    public SpriteRenderer color_change;

    Vector2 RushVec;

    //--보스--
    public Vector2 boss_pos;
    public Vector2 player_pos;

    public GameObject BossShotPrefap;
    public GameObject[] MobPrefap;
    public Image HP_GAGE;
    public GameObject Square;

    [Header("기본 세팅")]
    public int status;
    /// <summary>
    /// Hit divides this by 30 for the gauge, so 30 HP fills it completely.
    /// </summary>
    public int boss_hp;

    [Space(10f)]
    //--스킬--
    [Header("스킬 관련 세팅")]
    public float[] coolTime;// <- 각 스킬마다 쿨타임을 계산할 float 배열 선언
    /// <summary>
    /// Lengths in seconds, matched by index to status: poison 27, rush 11, bullets 7, summon 21.
    /// </summary>
    private float[] coolTimeSet = new float[] { 27, 11f, 7f, 21f };// <- 각 스킬마다 쿨타임 값을 설정
    public bool success;// <- 스킬의 유무를 판별할 변수 선언
    private int testCount;// <- 시험용 카운트 변수 선언

    void Start()
    {
        // Every timer starts at 0, so each skill waits its full cooldown before its first use.
        coolTime = new float[4];
        Think();
    }

    void Awake()
    {
        anim = GetComponent<Animator>();
        rigid = GetComponent<Rigidbody2D>();
        color_change = GetComponent<SpriteRenderer>();
    }

    void Update()
    {

        boss_pos = gameObject.transform.position;
        player_pos = manager.player.transform.position;

        // When the player is within 0.3 units horizontally, a vertical direction is picked: 3 if
        // the player is below, 4 if above.
        if ((player_pos.x + 0.3) >= boss_pos.x && (player_pos.x - 0.3) <= boss_pos.x)
        {
            if (player_pos.y < boss_pos.y)
            {
                move_pos = 3;
            }
            else if (player_pos.y > boss_pos.y)
            {
                move_pos = 4;
            }
        }
        // This runs after the vertical test, so inside this 1.3-unit band it overrides that
        // result; if neither band matches, move_pos keeps its old value. Example: player at (2,
        // 0.5) and boss at (0, 0) only match this band, and x is greater, so move_pos = 2.
        if ((player_pos.y + 1.3) >= boss_pos.y && (player_pos.y - 1.3) <= boss_pos.y)
        {
            if (player_pos.x < boss_pos.x)
            {
                move_pos = 1;
            }
            else if (player_pos.x > boss_pos.x)
            {
                move_pos = 2;
            }
        }

        // A timer stops growing once it passes its set value, so it rests just above the threshold
        // and Patton's >= check passes until the skill resets it.
        if (coolTime[0] <= coolTimeSet[0])
        {
            coolTime[0] += Time.deltaTime;
        }

        if (coolTime[1] <= coolTimeSet[1])
        {
            coolTime[1] += Time.deltaTime;
        }

        if (coolTime[2] <= coolTimeSet[2])
        {
            coolTime[2] += Time.deltaTime;
        }

        if (coolTime[3] <= coolTimeSet[3])
        {
            coolTime[3] += Time.deltaTime;
        }
    }



    /// <summary>
    /// The Invoke at the end keeps this running every 0.3 s. Move runs first in each cycle, then at
    /// most one skill fires.
    /// </summary>
    void Think()
    {


        if (circle_hit)
        {
            Move(); // 원 안에 들어가면 발동
            if (Patton())// <- 조건문에 함수를(소문자파스칼) 넣고 호출하면 내부에서 return true 일 할 때 발동
            {
                switch (status)
                {
                    case 0: // 독 구름
                        PosionAtk();
                        break;
                    case 1: // <- 돌진 테스트            
                        Rush();
                        break;
                    case 2: // 탄환 공격
                        BulletAtk();
                        break;
                    case 3: // 부하 소환

                        Summon();
                        break;
                }
            }
            success = false;
        }
        // Rescheduled even while circle_hit is false, so polling continues until the boss is
        // activated.
        Invoke("Think", 0.3f);

    }

    /// <summary>
    /// A failed check moves status on by one, and 3 wraps to 0, so successive Think calls cycle
    /// through the skills until one is ready. Example: with boss_hp 25 and status 0, poison needs
    /// hp &lt;= 10, so status becomes 1 and false is returned; rush is checked 0.3 s later. Rush is
    /// the only skill with no HP condition.
    /// </summary>
    bool Patton()// <- 리턴 값이 있는 함수 bool 타입
    {
        switch (status)
        {
            case 0:
                if (boss_hp <= 10 && coolTime[0] >= coolTimeSet[0])
                {
                    success = true;// <- 함수 내부에서 반환 값이 true 가 돼면 나간다.
                }
                else
                {
                    status++;
                    success = false;
                }
                break;
            case 1:
                if (coolTime[1] >= coolTimeSet[1])
                {
                    success = true;
                }
                else
                {
                    status++;
                    success = false;
                }
                break;
            case 2:
                if ( boss_hp <= 30 && coolTime[2] >= coolTimeSet[2])
                {
                    success = true;
                }
                else
                {
                    status++;
                    success = false;
                }
                break;
            case 3:
                if (boss_hp <= 20 && coolTime[3] >= coolTimeSet[3])
                {
                    success = true;
                }
                else
                {
                    success = false;
                    status = 0; // <- 스킬의 숫자 바꾸는 용도
                }
                break;
        }
        return success;
    }

    //-----------스킬-----------

    //----pos~---독 구름

    void PosionAtk()
    {
        // The integer Range excludes its upper bound, so indices run 0 to 35 and boss_mucus needs
        // at least 36 entries. If i equals j, only one object is activated.
        int i = Random.Range(0, 36);
        int j = Random.Range(0, 36);


        manager.boss_mucus[i].gameObject.SetActive(true);
        manager.boss_mucus[j].gameObject.SetActive(true);

        coolTime[0] = 0;
    }

    //---돌진---
    void Rush()
    {

        // Applies one push of force 12000 toward move_pos. With move_pos 0 no force is applied,
        // but the cooldown still resets.
        switch (move_pos)
        {
            case 1:
                moveVec = new Vector2(-1, 0);
                rigid.AddForce(moveVec * 12000);
                break;
            case 2:
                moveVec = new Vector2(1, 0);
                rigid.AddForce(moveVec * 12000);
                break;
            case 3:
                moveVec = new Vector2(0, -1);
                rigid.AddForce(moveVec * 12000);
                break;
            case 4:
                moveVec = new Vector2(0, 1);
                rigid.AddForce(moveVec * 12000);
                break;
        }

        coolTime[1] = 0;
    }

    //---공격---
    void BulletAtk()
    {

        // Three shots spawn at the boss. The switch pushes them with force 500 along the facing
        // axis and its two diagonals, sets the attack animation, and clears it through
        // anime_return after 0.6 s. With move_pos 0 the shots are left unpushed.
        GameObject IntantShotLeft = Instantiate(BossShotPrefap, gameObject.transform.position, Quaternion.identity);
        Rigidbody2D BossShotLeft = IntantShotLeft.GetComponent<Rigidbody2D>();
        GameObject IntantShotRight = Instantiate(BossShotPrefap, gameObject.transform.position, Quaternion.identity);
        Rigidbody2D BossShotRight = IntantShotRight.GetComponent<Rigidbody2D>();
        GameObject IntantShotMiddle = Instantiate(BossShotPrefap, gameObject.transform.position, Quaternion.identity);
        Rigidbody2D BossShotMiddle = IntantShotMiddle.GetComponent<Rigidbody2D>();

        switch (move_pos)
        {
            case 1:
                anim.SetInteger("attacking", 1);
                Invoke("anime_return", 0.6f);
                Vector2 ShotVec = new Vector2(-1, 0);
                BossShotLeft.AddForce(ShotVec * 500);
                Vector2 ShotVec_2 = new Vector2(-1, -1);
                BossShotRight.AddForce(ShotVec_2 * 500);
                Vector2 ShotVec_3 = new Vector2(-1, 1);
                BossShotMiddle.AddForce(ShotVec_3 * 500);

                break;

            case 2:
                anim.SetInteger("attacking", 2);
                Invoke("anime_return", 0.6f);
                ShotVec = new Vector2(1, 0);
                BossShotLeft.AddForce(ShotVec * 500);
                ShotVec_2 = new Vector2(1, -1);
                BossShotRight.AddForce(ShotVec_2 * 500);
                ShotVec_3 = new Vector2(1, 1);
                BossShotMiddle.AddForce(ShotVec_3 * 500);

                break;

            case 3:
                // Down uses attacking value 4 and up uses 3, the reverse of their move_pos codes.
                anim.SetInteger("attacking", 4);
                Invoke("anime_return", 0.6f);
                ShotVec = new Vector2(0, -1);
                BossShotLeft.AddForce(ShotVec * 500);
                ShotVec_2 = new Vector2(-1, -1);
                BossShotRight.AddForce(ShotVec_2 * 500);
                ShotVec_3 = new Vector2(1, -1);
                BossShotMiddle.AddForce(ShotVec_3 * 500);
                break;

            case 4:
                anim.SetInteger("attacking", 3);
                Invoke("anime_return", 0.6f);
                ShotVec = new Vector2(0, 1);
                BossShotLeft.AddForce(ShotVec * 500);
                ShotVec_2 = new Vector2(-1, 1);
                BossShotRight.AddForce(ShotVec_2 * 500);
                ShotVec_3 = new Vector2(1, 1);
                BossShotMiddle.AddForce(ShotVec_3 * 500);
                break;
        }

        coolTime[2] = 0;
    }

    //----몬스터 소환---
    void Summon()
    {
        // Summons only while boss_hp is above 1; in both cases the cooldown resets and status
        // returns to 0.
        if(boss_hp > 1)
        {
            GameObject monster = Instantiate(MobPrefap[0], gameObject.transform.position, Quaternion.identity);
            monster.GetComponent<Monster>().manager = manager;
            monster.GetComponent<Monster>().circle_hit = true;
        }
       
        coolTime[3] = 0;
        status = 0;
    }

    //----보스 이동----

    void Move()
    {
        if (isMove)
        {
            MoveSet();
            moveVec = new Vector2(isXCol, isYCol);
            // Velocity is overwritten on every Think. A Rush force applied later in the same cycle
            // therefore lasts until the next cycle, 0.3 s later.
            rigid.velocity = moveVec * Speed;
        }
    }

    /// <summary>
    /// Turns move_pos into an axis direction and the animator's hAxisRaw/vAxisRaw values. Case 0
    /// stops the boss without changing the animator, and other values keep the previous direction.
    /// </summary>
    void MoveSet()
    {
        switch (move_pos)
        {
            case 0:
                isXCol = 0;
                isYCol = 0;
                break;
            case 1:
                anim.SetInteger("hAxisRaw", -1);
                anim.SetInteger("vAxisRaw", 0);
                isXCol = -1;
                isYCol = 0;
                break;
            case 2:
                anim.SetInteger("hAxisRaw", 1);
                anim.SetInteger("vAxisRaw", 0);
                isXCol = 1;
                isYCol = 0;
                break;
            case 3:
                anim.SetInteger("vAxisRaw", -1);
                anim.SetInteger("hAxisRaw", 0);
                isXCol = 0;
                isYCol = -1;
                break;
            case 4:
                anim.SetInteger("vAxisRaw", 1);
                anim.SetInteger("hAxisRaw", 0);
                isXCol = 0;
                isYCol = 1;
                break;
        }


    }

    //----------------------------

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Each bullet-tagged trigger is destroyed and removes one HP.
        if (other.gameObject.tag == "bullet")
        {
            Destroy(other.gameObject);
            Hit();
        }
    }

    void Hit()
    {
        // A hit also activates the boss, even if the player never entered its circle.
        circle_hit = true;
        boss_hp--;
        // Float division: for example, boss_hp 15 gives a fillAmount of 0.5.
        HP_GAGE.fillAmount = boss_hp / 30f;
        Debug.Log(HP_GAGE.fillAmount);
        color_change.color = new Color(1, 0, 0);
        // Red tint for 0.1 s as hit feedback.
        Invoke("color_return", 0.1f);
        if (boss_hp <= 0)
        {
            // Destroy takes effect at the end of the frame, so the score and Square calls below
            // still run.
            Destroy(gameObject);
            manager.Score_Add(10000);
            Square.gameObject.SetActive(true);
            Square.GetComponent<Square>().Boss_death();
        }
    }

    void color_return()
    {
        color_change.color = new Color(1, 1, 1);
    }

    void anime_return()
    {
        anim.SetInteger("attacking", 0);
    }
}
