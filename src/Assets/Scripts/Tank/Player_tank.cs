/*
 * Drives the player tank on the shared grid from the direction button held in Data_home. In normal
 * play a press first only turns the tank. After 0.02 s it turns and steps one cell every 0.08 s,
 * each step clearing, testing and rewriting its grid cells. In a boss fight it slides along x
 * between 1 and 8. A hit costs a life and, 0.6 s later, sets ShanDie so Data_home clears and
 * respawns the enemies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//player坦克
public class Player_tank : MonoBehaviour
{
    private float movetimer;
   public Transform shoot_;   //子弹预制体的父物体
    public Player_Bull player_bull;    //player坦克子弹

    public boom boom_;   //boom爆炸预制体
    public GameObject shan;  //被围攻是会出现的闪烁
    private float shanTimer;
    bool isInjured;
    /// <summary>
    /// Delay in seconds from a hit until ShanDie is raised.
    /// </summary>
    float injuredTimer = 0.6f;
    private void Start()
    {

    }
    private void Update()
    {
        if (!Data_home.Instance.isPause)
        {
            Shan();
            #region 移动,判断是不是boos
            if (Data_home.Instance.isPush)
            {
                if (!Data_home.Instance.isBOSS)
                {
                    // Tank_Button resets timer to 0 on release, so a tap shorter than 0.02 s only
                    // rotates the tank without moving it.
                    Data_home.Instance.timer += Time.deltaTime;
                    if (Data_home.Instance.timer > 0 && Data_home.Instance.timer < 0.02f)
                    {
                        Player_Rotate();
                    }
                    else if (Data_home.Instance.timer >= 0.02f)
                    {
                        Player_Rotate();
                        movetimer += Time.deltaTime;
                        if (movetimer > 0.08f)
                        {
                            movetimer = 0;
                            Player_Move();
                        }
                    }
                }

            }
            #endregion
            if (Data_home.Instance.isPush)  //控制Boss的移动
            {
                if (Data_home.Instance.isBOSS)
                {
                    // movetimer keeps counting for any held direction, but only IDs 3 (left) and 4
                    // (right) move the tank in a boss fight.
                    movetimer += Time.deltaTime;
                    switch (Data_home.Instance.Direction_ID)
                    {
                        case 3:
                            if (movetimer>0.08f)
                            {
                                movetimer = 0;
                                transform.position += new Vector3(-1, 0, 0);
                                // A step past x 1 or 8 is undone, keeping the tank between those
                                // columns.
                                if (transform.position.x < 1)
                                {
                                    transform.position += new Vector3(1, 0, 0);
                                }
                            }
                      
                            break;
                        case 4:
                            if (movetimer > 0.08f)
                            {
                                movetimer = 0;
                                transform.position += new Vector3(1, 0, 0);
                                if (transform.position.x > 8)
                                {
                                    transform.position += new Vector3(-1, 0, 0);
                                }
                            }
                            break;
                    }
                }
            }
        }

        // The injury countdown runs outside the pause check, so it still expires while paused.
        if (isInjured)
        {
            injuredTimer -= Time.deltaTime;
            if (injuredTimer <= 0)
            {
                injuredTimer = 0.6f;
                isInjured = false;
                //关卡场景所有坦克消失
                Data_home.Instance.ShanDie = true;
            }
        }
    }

    public void Player_Move()
    {
        // Own cells are released first so isCanUse does not see the tank itself. A blocked step
        // restores the old position, and the cells are written back in either case.
        Data_home.Instance.CleraEnemyPos(transform);
        Vector3 pos = transform.position;
        transform.position += transform.up;
        if (!Data_home.Instance.isCanUse(transform))
        {
            transform.position = pos;
        }

        Data_home.Instance.SetEnemyPos(transform);
    }
    private void Player_Rotate()
    {
        if (!Data_home.Instance.isPause)
        {
            if (!Data_home.Instance.isOver)
            {
                // IDs map to facing: 1 is up (0°), 2 down (180°), 3 left (90°) and 4 right (-90°).
                // A turn that would put a Block child into an occupied or off-grid cell is undone.
                switch (Data_home.Instance.Direction_ID)
                {
                    case 1:
                        Data_home.Instance.CleraEnemyPos(transform);
                        Vector3 pos = transform.eulerAngles;
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        if (!Data_home.Instance.isCanUse(transform))
                        {
                            transform.eulerAngles = pos;
                        }
                        Data_home.Instance.SetEnemyPos(transform);
                        break;
                    case 2:
                        Data_home.Instance.CleraEnemyPos(transform);
                        Vector3 pos1 = transform.eulerAngles;
                        transform.eulerAngles = new Vector3(0, 0, 180);
                        if (!Data_home.Instance.isCanUse(transform))
                        {
                            transform.eulerAngles = pos1;
                        }
                        Data_home.Instance.SetEnemyPos(transform);
                        break;
                    case 3:
                        Data_home.Instance.CleraEnemyPos(transform);
                        Vector3 pos2 = transform.eulerAngles;
                        transform.eulerAngles = new Vector3(0, 0, 90);
                        if (!Data_home.Instance.isCanUse(transform))
                        {
                            transform.eulerAngles = pos2;
                        }
                        Data_home.Instance.SetEnemyPos(transform);
                        break;
                    case 4:
                        Data_home.Instance.CleraEnemyPos(transform);
                        Vector3 pos3 = transform.eulerAngles;
                        transform.eulerAngles = new Vector3(0, 0, -90);
                        if (!Data_home.Instance.isCanUse(transform))
                        {
                            transform.eulerAngles = pos3;
                        }
                        Data_home.Instance.SetEnemyPos(transform);
                        break;

                }
            }
        }
    }

    public void Shoot()
    {

        if (!Data_home.Instance.isPause)
        {
            if (!Data_home.Instance.isOver)
            {
                // A bullet is fired only when the muzzle point is on the grid and fewer than three
                // player bullets exist. Player_Bull gives the slot back when it is removed.
                if (Data_home.Instance.isHaveMap(shoot_.position))
                {
                    if (Data_home.Instance.Bullte_Num < 3)
                    {
                        Data_home.Instance.Bullte_Num += 1;
                        Player_Bull p = Instantiate(player_bull);
                        p.transform.position = shoot_.position;
                        p.transform.rotation = transform.rotation;
                    }
                }
     
            }
        }
    }


    public void BeInjured()
    {
        isInjured = true;
        // With one life left, the stored count stays at 1 and isOver is set, and when isDele_AD is
        // 0 scene 1 is also loaded at once. Otherwise the count drops by one, e.g. 4 becomes 3.
        int life = PlayerPrefs.GetInt("D_life");
        Instantiate(boom_);
        if ((life - 1) == 0)
        {
            if (PlayerPrefs.GetInt("isDele_AD") == 0)
            {
                SceneManager.LoadScene(1);
            }
            Data_home.Instance.isOver = true;
        }
        else
        {
            PlayerPrefs.SetInt("D_life", (life - 1));
        }
    }



    private void Shan()   
    {
        // Toggles the shan object every 0.08 s, which makes it blink while the game is not paused.
        if (shan.activeSelf)
        {
            shanTimer += Time.deltaTime;
            if (shanTimer > 0.08f)
            {
                shan.SetActive(false);
                shanTimer = 0;
            }
        }
        else
        {
            shanTimer += Time.deltaTime;
            if (shanTimer > 0.08f)
            {
                shan.SetActive(true);
                shanTimer = 0;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects tagged Bullte injure the player.
        if (collision.gameObject.tag == "Bullte")
        {
            BeInjured();
        }
    }
}
