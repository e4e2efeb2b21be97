/*
 * Acts as the single shared game state for the tank scene. A 10 by 20 grid of Transforms records
 * which cell each tank block or wall holds, and flags such as isPause, isOver, isBOSS and ShanDie
 * steer every other script. Tanks keep the grid current by clearing their cells, moving, checking
 * with isCanUse and writing the cells back. Start picks the obstacle layout from the stored level
 * and spawns four enemies. Update refills enemies up to four every half second and calls the boss
 * once for each 1000 points of Score2, and LateUpdate respawns the first four after ShanDie has
 * emptied the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//游戏中心
public class Data_home : MonoBehaviour
{
    /// <summary>
    /// Indexed [x, y] with x from 0 to 9 and y from 0 to 19, and a null cell is free. Callers index
    /// it with rounded positions, so an index outside these ranges throws IndexOutOfRangeException.
    /// </summary>
    public Transform[,] Map = new Transform[10, 20];
    public bool isPause, isOver, isPush;
    public int Direction_ID;
    /// <summary>
    /// Set by the first instance to wake. Any later copy destroys its own GameObject, so scripts
    /// read state through this one object.
    /// </summary>
    public static Data_home Instance { get; private set; }
    public float timer;
    public int Bullte_Num;  //子弹数量
    public GameObject enemy;  //敌人坦克预制体
    public Transform parent;  //父子关系
    public List<GameObject> EnemyList;

    /// <summary>
    /// Score is shown on screen and Score2 counts toward boss spawns. ScoreQ is the next thousand
    /// of Score2 that will spawn a boss.
    /// </summary>
    public int Score, Score2, ScoreQ = 1;

    public Transform player;   //玩家坦克的父物体
    public bool isBOSS;
    public Transform forexsple;  //临时属性
    int spawnPoint;  //确定坦克的随机生成点
    public Boss bossprefab;  // boss预制体克隆

    /// <summary>
    /// Countdown in seconds between refill attempts, reset to 0.5 after each attempt.
    /// </summary>
    private float CreatEnemyTimer = 0.5f;     //设置坦克生成的速度
    /// <summary>
    /// Spawns left for CreatEnemy. The four tanks from StartCreatEnemy do not count against it.
    /// </summary>
    public int EnemyTankNum = 16;          //产生敌人坦克的总数量
    public Text AudiText;             //静音
    public GameObject pau;
    public Transform parent_;      //产生敌人父子关系
    public int BossNum;

    public GameObject wall_1, wall_2, wall_3;  //障碍
    public int level;      
    public bool ShanDie;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void Start()
    {
        // Levels 1 to 12 repeat a four-step cycle of no wall, wall_1, wall_2, wall_3, so level 7
        // gives wall_2. Any other value, including 0 when the key is unset, falls to a random
        // choice.
        level = PlayerPrefs.GetInt("StarLevel");
        switch (level)
        {
            case 1: break;
            case 2: Instantiate(wall_1); break;
            case 3: Instantiate(wall_2); break;
            case 4: Instantiate(wall_3); break;
            case 5: break;
            case 6: Instantiate(wall_1); break;
            case 7: Instantiate(wall_2); break;
            case 8: Instantiate(wall_3); break;
            case 9: break;
            case 10: Instantiate(wall_1); break;
            case 11: Instantiate(wall_2); break;
            case 12: Instantiate(wall_3); break;
            default:
                // Random.Range(0, 4) returns 0 to 3, and 0 has no case, so one draw in four places
                // no wall.
                switch (Random.Range(0, 4))
                {
                    case 1: Instantiate(wall_1); break;
                    case 2: Instantiate(wall_2); break;
                    case 3: Instantiate(wall_3); break;
                }
                break;
        }


        StartCreatEnemy();
        // Background audio plays only when the mute flag is 0, which is also its value when the
        // key has never been set.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }
    private void Update()
    {
        // Integer division makes each thousand of Score2 fire once. At Score2 1050, 1050/1000 is
        // 1, equal to ScoreQ 1, so a boss spawns and ScoreQ becomes 2, and the next boss waits for
        // 2000.
        if (Score2 / 1000 == ScoreQ)
        {
            CreatBoss();
        }
        //随机生成坦克
        if (!ShanDie)
        {
            if (!isOver)
            {
                if (!isBOSS)
                {
                    // Refill keeps at most four enemies alive. A blocked corner leaves CreatEnemy
                    // without a spawn, and the timer tries again 0.5 s later.
                    if (EnemyList.Count < 4)
                    {
                        CreatEnemyTimer -= Time.deltaTime;
                        if (CreatEnemyTimer < 0)
                        {
                            CreatEnemy();
                            CreatEnemyTimer = 0.5f;
                        }
                    }
                }
            }
        }


        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On Android the back key goes through the object named tt.
                GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
            }
        }
    }

    float respawnTimer = 0.5f;
    /// <summary>
    /// ShanDie, set after the player is hit, makes every Tank_Enemy remove itself from EnemyList.
    /// Once the list is empty this waits a further 0.5 s, clears the flag and respawns the opening
    /// four.
    /// </summary>
    private void LateUpdate()
    {
        //不产生boss调用
        if (EnemyList.Count == 0)
        {
            if (!isOver)
            {
                if (!isBOSS)
                {
                    if (ShanDie)
                    {
                        respawnTimer -= Time.deltaTime;
                        if (respawnTimer <= 0)
                        {
                            respawnTimer = 0.5f;
                            ShanDie = false;
                            StartCreatEnemy();

                        }

                    }

                }

            }

        }



    }
    //boss创建
    private void CreatBoss()
    {
        // Raising ScoreQ first stops Update from spawning a second boss for the same thousand,
        // since that check does not look at isBOSS.
        ScoreQ += 1;
        // isBOSS makes enemies and walls destroy themselves on their next Update and switches the
        // player to sideways-only movement.
        isBOSS = true;
        Instantiate(bossprefab);
        // The player's cells are released before the tank is reset to (4, 1) facing up.
        CleraEnemyPos(player);
        player.eulerAngles = new Vector3(0, 0, 0);
        player.position = new Vector3(4, 1, 0);

    }


    /// <summary>
    /// Places one enemy at each corner spawn, (1,1), (8,1), (1,18) and (8,18), without checking the
    /// grid. Each Tank_Enemy registers its own cells in its Start.
    /// </summary>
    public void StartCreatEnemy()     //开局创建四个敌人坦克
    {
        GameObject enemys = Instantiate(enemy);
        enemys.transform.position = new Vector3(1, 1, 0);
        EnemyList.Add(enemys);

        GameObject enemy1 = Instantiate(enemy);
        enemy1.transform.position = new Vector3(8, 1, 0);
        EnemyList.Add(enemy1);

        GameObject enemy2 = Instantiate(enemy);
        enemy2.transform.position = new Vector3(1, 18, 0);
        EnemyList.Add(enemy2);

        GameObject enemy3 = Instantiate(enemy);
        enemy3.transform.position = new Vector3(8, 18, 0);
        EnemyList.Add(enemy3);
    }
    //创建坦克
    private void CreatEnemy()       
    {
        if (EnemyTankNum > 0)
        {
            // Each corner is tested by moving the probe forexsple to a point one less in x and y
            // than the spawn, e.g. (0,0) for spawn (1,1), and checking its Block children against
            // the grid.
            spawnPoint = Random.Range(0, 4);
            if (spawnPoint == 0)
            {
                forexsple.position = new Vector3(0, 0, 0);
                if (isCanUse(forexsple))
                {
                    GameObject enemy = Instantiate(this.enemy);
                    enemy.transform.position = new Vector3(1, 1, 0);
                    enemy.transform.SetParent(parent_);
                    EnemyList.Add(enemy);
                    // After a spawn the probe is parked at (100,100), well off the grid.
                    forexsple.position = new Vector3(100, 100, 0);
                    EnemyTankNum -= 1;
                }
                else
                {
                    spawnPoint += 1;
                }
            }
            else if (spawnPoint == 1)
            {
                forexsple.position = new Vector3(7, 0, 0);
                if (isCanUse(forexsple))
                {
                    GameObject enemy = Instantiate(this.enemy);
                    enemy.transform.position = new Vector3(8, 1, 0);
                    enemy.transform.SetParent(parent_);
                    EnemyList.Add(enemy);
                    forexsple.position = new Vector3(100, 100, 0);
                    EnemyTankNum -= 1;
                }
                else
                {
                    spawnPoint += 1;
                }
            }
            else if (spawnPoint == 2)
            {
                forexsple.position = new Vector3(0, 17, 0);
                if (isCanUse(forexsple))
                {
                    GameObject enemy = Instantiate(this.enemy);
                    enemy.transform.position = new Vector3(1, 18, 0);
                    enemy.transform.SetParent(parent_);
                    EnemyList.Add(enemy);
                    forexsple.position = new Vector3(100, 100, 0);
                    EnemyTankNum -= 1;
                }
                else
                {
                    spawnPoint += 1;
                }
            }
            else if (spawnPoint == 3)
            {
                forexsple.position = new Vector3(7, 17, 0);
                if (isCanUse(forexsple))
                {
                    GameObject enemy = Instantiate(this.enemy);
                    enemy.transform.position = new Vector3(8, 18, 0);
                    enemy.transform.SetParent(parent_);
                    EnemyList.Add(enemy);
                    forexsple.position = new Vector3(100, 100, 0);
                    EnemyTankNum -= 1;
                }
                else
                {
                    spawnPoint = 0;
                }
            }
        }

    }

    /// <summary>
    /// Returns false if any child tagged Block rounds to a cell off the grid or already taken.
    /// Children with other tags are ignored, and an object with no Block children passes. Callers
    /// release their own cells first with CleraEnemyPos, or the object would collide with itself.
    /// </summary>
    public bool isCanUse(Transform t)
    {
        foreach (Transform child in t)
        {
            if (child.tag != "Block") continue;
            Vector2 pos = ReturnNum(child.position);
            if (!isHaveMap(pos)) return false;
            if (Map[(int)pos.x, (int)pos.y] != null) return false;
        }
        return true;
    }

    public bool isHaveMap(Vector2 pos)
    {
        // Bounds are inclusive. The x lower bound of -0.1 lets raw positions slightly left of 0
        // pass, for example a bullet at x -0.05.
        if (pos.x >= -0.1f && pos.x <= 9 && pos.y >= 0 && pos.y <= 19)
        {
            return true;
        }
        return false;
    }

    public Vector3 ReturnNum(Vector3 v)
    {
        // Mathf.RoundToInt rounds halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
        // The returned z is 0.
        int roundedX = Mathf.RoundToInt(v.x);
        int roundedY = Mathf.RoundToInt(v.y);
        return new Vector3(roundedX, roundedY);
    }


    /// <summary>
    /// Writes each Block child into its rounded cell in child order and stops at the first child
    /// with another tag. Indices are not range-checked here.
    /// </summary>
    public void SetEnemyPos(Transform t)
    {
        foreach (Transform child in t)
        {
            if (child.tag != "Block") return;
            Vector2 pos = ReturnNum(child.position);
            Map[(int)pos.x, (int)pos.y] = child;
        }
    }


    /// <summary>
    /// Nulls the same cells that SetEnemyPos writes, with the same stop rule, so the two stay
    /// balanced for the same child layout.
    /// </summary>
    public void CleraEnemyPos(Transform t)
    {
        foreach (Transform child in t)
        {
            if (child.tag != "Block") return;

            Vector2 pos = ReturnNum(child.position);
            Map[(int)pos.x, (int)pos.y] = null;
        }
    }

    public void GoMenu()
    {
        SceneManager.LoadScene(1);
        if (PlayerPrefs.GetInt("isDele_AD") == 0)   //判断广告是否被移除
        {
        }
    }
    //暂停
    public void Pause()
    {
        // Toggling is ignored once the game is over. The pau panel shows while paused, and scripts
        // that check isPause stop acting.
        if (!isOver)
        {
            if (!isPause)
            {
                isPause = true;
                pau.SetActive(true);
                if (PlayerPrefs.GetInt("isDele_AD") == 0)            //广告移除的一种类型
                {
                }
            }
            else
            {
                pau.SetActive(false);
                isPause = false;
            }
        }

    }

    public void SetMute()     
    {
        // Flips the stored mute flag between 0 and 1 and relabels the button. Other scripts read
        // the flag each time before playing a sound.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            PlayerPrefs.SetInt("PlayerIsMute", 1);
            AudiText.text = "静音";
        }
        else
        {
            PlayerPrefs.SetInt("PlayerIsMute", 0);
            AudiText.text = "声音";
        }

    }


    public void Again()
    {
        // Restores four lives before loading the game scene at index 5.
        PlayerPrefs.SetInt("D_life", 4);
        SceneManager.LoadScene(5);
    }
}
