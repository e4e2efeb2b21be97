/*
 * Runs the lane-dodging racing mode: holds shared state as a singleton that the Enemy, Player and
 * SpeedUP scripts reach through Instance, spawns obstacles under one Parent transform and scrolls
 * that transform down in whole units, and raises Speed over time by writing it to Time.timeScale.
 * Lives, carried score, starting speed and best score persist in PlayerPrefs between reloads of
 * scene 3. Start reads those values. Update drives scrolling, the speed-up timer and the game-over
 * sequence, in which each crash costs one life and reloads scene 3 until lives run out and scene 1
 * loads.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Data2 : MonoBehaviour
{
    /// <summary>
    /// Set by Player on collision; stops scrolling, spawning and the speed-up timer, and starts the
    /// life-loss countdown in Update.
    /// </summary>
    public bool GameOver = false;
    public bool Pause = false;
    public int CarMaxScore;
    public Enemy EnemyPrefab;
    public Transform Parent;
    public List<Sprite> Num;
    public List<SpriteRenderer> OverBlock;

    /// <summary>
    /// Delay after a crash before the life is taken; Player resets timeScale to 1 first, so this is
    /// real seconds.
    /// </summary>
    public float WaitTime = 3f;

    /// <summary>
    /// Count of OverBlock entries coloured by GameOverState.
    /// </summary>
    private int index;

    /// <summary>
    /// Starts at 0, so the first pass after WaitTime expires takes a life at once; it is then
    /// re-armed to attackTime.
    /// </summary>
    private float attackTimer;

    /// <summary>
    /// Countdown to the next one-unit scroll step; reset to 0.05 while boosted and 0.3 otherwise.
    /// </summary>
    public float movetime =0.5f;
    private float attackTime = 0.01f;
    public int Speed = 1;
    /// <summary>
    /// Scaled seconds until the next speed level; later intervals are 60 + Speed * 20.
    /// </summary>
    private float SpeedUpTime = 60f;
    public GameObject die;//倒任务界面
    public GameObject pau;//暂停界面
    public GameObject Plan;//难度选择界面

    public bool isSpeedUp;
    public Image LifeImage;
    public Text text_;
    public Image gewei;
    public Image shiwei;
    public Image baiwei;
    public Image qianwei;
    public Image wanwei;

    public Image Maxgewei;
    public Image Maxshiwei;
    public Image Maxbaiwei;
    public Image Maxqianwei;
    public Image Maxwanwei;

    public Image Speedgewei;
    public Image Speedshiwei;
    public GameObject life_1;
    public GameObject life_2;
    public GameObject life_3;
    public GameObject life_4;
    
    /// <summary>
    /// Every live obstacle, added by Enemy.Start and removed when it scrolls off; ClearWall
    /// destroys them all.
    /// </summary>
    public List<GameObject> listwall;
    public static Data2 Instance { get; private set; }
    /// <summary>
    /// The first instance becomes Instance; later ones destroy their whole GameObject.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Order matters: SetLife and the score/speed reads need the PlayerPrefs values checked or
    /// reset just above, and SpeedUP last applies the loaded speed to timeScale.
    /// </summary>
    void Start()
    {
        CreatEnemy_();
        ShowMaxScore();
         
        // A life count of 4 marks the first run of a new game, so the start music plays only then.
        if (PlayerPrefs.GetInt("Life") == 4)
        {
            GameObject.Find("Audio").GetComponent<Audio_Ctrl>().start_();

            Debug.Log("开场音乐");
        }
        // Negative lives means no valid saved run, so a fresh game is set up with 4 lives, score 0
        // and speed 1.
        if (PlayerPrefs.GetInt("Life") < 0)
        {
            PlayerPrefs.SetInt("Life", 4);
            PlayerPrefs.SetInt("Score", 0);
            CarMaxScore = 0;
            SetLife();
            PlayerPrefs.SetInt("StarSpeed", 1);
        }
        else
        {
            SetLife();
            CarMaxScore = PlayerPrefs.GetInt("Score");
        }
        Speed= ReadSpeed();
        // ShowScore also writes 0 to the Score key, so the carried score lives only in CarMaxScore
        // until Update saves it before a reload.
        ShowScore();
        ShowSpeed();
        SpeedUP();
    }

    void Update()
    {
        // Deltas are scaled, so at Speed 2 the 80-second interval passes in about 40 real seconds.
        if (!Pause && !GameOver)
        {
            SpeedUpTime -= Time.deltaTime;
        }
        if(SpeedUpTime < 0)
        {
            // Uses the old Speed: going from 1 to 2 gives 60 + 1 * 20 = 80 seconds.
            SpeedUpTime = 60 + Speed * 20;
            Speed++;
            // ClearWall removes every current obstacle and spawns a new one, so the lane layout
            // restarts at the new speed.
            ClearWall();
            ShowSpeed();
            SpeedUP();
        }
        movetime -= Time.deltaTime;
        if (movetime <= 0 && !Pause && !GameOver)
        {
            if (isSpeedUp)
            {
                movetime = 0.05f;
            }
            else
            {
                movetime = 0.3f;
            }
            // Every obstacle is a child of Parent, so one whole-unit move scrolls them all and
            // keeps their y positions on whole numbers for Enemy's exact checks.
            Parent.position += Vector3.down;
        }
        if (GameOver)
        {
            if (!Pause)
            {
                // Counts down only while not paused.
                WaitTime -= Time.deltaTime;
                
                if (WaitTime <= 0)
                {
                    if (attackTimer > 0)
                    {
                        attackTimer -= Time.deltaTime;
                    }
                    if (attackTimer < 0)
                    {
                        attackTimer = 0;
                    }
                    if (attackTimer == 0)
                    {
                        // The life is taken once; attackTimer is then re-armed so the branch does
                        // not fire again in the same frame.
                        PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt("Life") - 1);
                        SetLife();
                        if (PlayerPrefs.GetInt("Life") > 0)
                        {
                            PlayerPrefs.SetInt("Score", CarMaxScore);
                            // The code after LoadScene still runs in this call, so the StarSpeed
                            // write below lands before the reloaded scene reads it.
                            SceneManager.LoadScene(3);
                            PlayerPrefs.SetInt("StarSpeed", Speed);
                        }
                        else
                        {
                            // Last life gone: GameOverState shows the end panel and sends the
                            // player to scene 1 with speed reset to 1.
                            GameOverState();
                            PlayerPrefs.SetInt("Score", 0);
                        }
                        attackTimer = attackTime;
                    }
                }
            }
        }
        // On Android the back key is passed to Btn_Exit on the tt component of the object named
        // "tt".
        if (Application.platform == RuntimePlatform.Android)
        {
            //当用户按XX键时退出程序
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
            }
        }
    }
    private void ClearWall()
    {
        SpeedUP();
        for (int i = 0; i < listwall.Count; i++)
        {
            Destroy(listwall[i]);
        }
        listwall.Clear();
        CreatEnemy_();
    }
    /// <summary>
    /// Best score is kept under its own key and only ever raised.
    /// </summary>
    public void SaveScore()
    {
        if(CarMaxScore > PlayerPrefs.GetInt("CarMaxScore"))
        {
            PlayerPrefs.SetInt("CarMaxScore", CarMaxScore);
        }
    }
    public void  CreatEnemy_()
    {
        // Nothing spawns while paused or over, including the respawn at the end of ClearWall.
        if (!Pause && !GameOver)
        {
            // Range with int bounds excludes the maximum, so indexX is 0 or 1, picking lane x=3 or
            // x=6, the same lanes Player moves between.
            int indexX = UnityEngine.Random.Range(0, 2);
            Enemy enemy = Instantiate<Enemy>(EnemyPrefab);
            enemy.transform.parent = Parent;
            if (indexX == 0)
            {
                // Placed at y=18 after parenting; Enemy triggers the next spawn at y=7 and removal
                // at y=-3.
                enemy.transform.position = new Vector3(3, 18, 0);
            }
            else
            {
                enemy.transform.position = new Vector3(6, 18, 0);
            }
        }
  
    }
    public void ShowScore()
    {
        PlayerPrefs.SetInt("Score", 0);
        // Decimal digits from ones up, e.g. 1230 shows 0,3,2,1,0; Num needs at least ten sprites,
        // and scores of 100000 or more show only their low five digits.
        gewei.sprite = Num[CarMaxScore % 10];
        shiwei.sprite = Num[CarMaxScore / 10 % 10];
        baiwei.sprite = Num[CarMaxScore / 100 % 10];
        qianwei.sprite = Num[(CarMaxScore / 1000) % 10];
        wanwei.sprite = Num[(CarMaxScore / 10000) % 10];
    }
    public void ShowMaxScore()
    {              
        // Reads the saved best score, not CarMaxScore, so it shows the new best only after
        // SaveScore has run.
        Maxgewei.sprite = Num[PlayerPrefs.GetInt("CarMaxScore") % 10];
        Maxshiwei.sprite = Num[PlayerPrefs.GetInt("CarMaxScore") / 10 % 10];
        Maxbaiwei.sprite = Num[PlayerPrefs.GetInt("CarMaxScore") / 100 % 10];
        Maxqianwei.sprite = Num[(PlayerPrefs.GetInt("CarMaxScore") / 1000) % 10];
        Maxwanwei.sprite = Num[(PlayerPrefs.GetInt("CarMaxScore") / 10000) % 10];       
    }
    public void ShowSpeed()
    {
        // Two digits, so Speed 12 shows 2 and 1.
        Speedgewei.sprite = Num[Speed % 10];
        Speedshiwei.sprite = Num[Speed / 10 % 10];
    }
    //增加速度
    
    public void SpeedUP()
    {
        
        // The whole game clock runs Speed times faster, which speeds scrolling, timers and physics
        // alike.
        Time.timeScale = Speed;
    }
    //游戏结束
    public void OverOverOver()
    {
        pau.SetActive(false);
        die.SetActive(true);
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GameObject.Find("Audio").GetComponent<Audio_Ctrl>().over_();
        }
    }
    /// <summary>
    /// Only entries 0 to 199 are touched; once the first one is coloured, the end panel shows and
    /// scene 1 loads.
    /// </summary>
    private void GameOverState()
    {
        if (index <= 199)
        {

            OverBlock[index].color = new Color32(255, 255, 255, 255);
            index++;
            if (index == 1)
            {
                OverOverOver();
                PlayerPrefs.SetInt("StarSpeed", 1);
                Speed = ReadSpeed();
                Time.timeScale = 1f;
                SceneManager.LoadScene(1);
            }
        }
    }
    public void pause()
    {
        // Pausing is ignored once the game is over.
        if(!GameOver)
        {
            if (!Pause)
            {
                pau.SetActive(true);
                Pause = true;
                text_.text = "继续";
            }
            else
            {
                pau.SetActive(false);
                Pause = false;
                text_.text = "暂停";
            }
        }
    }

    //开始选择
    public void ShowChooseScene()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }
    //继续游戏
    public void GoOn()
    {
        pau.SetActive(false);
        Plan.SetActive(false);
        Pause = false;
    }
    //退出游戏
    public void Exit()
    {
        Application.Quit();
    }
    //重新开始
    public void AgainGame()
    {
        // Negative lives get 5 here, unlike the 4 that Start sets.
        if (PlayerPrefs.GetInt("Life") < 0)
        {
            PlayerPrefs.SetInt("Life", 5);
        }
        else
        {
            PlayerPrefs.SetInt("Life", 4);
        }
        PlayerPrefs.SetInt("StarSpeed", 1);
        PlayerPrefs.SetInt("Score", 0);
        CarMaxScore = 0;
        SceneManager.LoadScene(3);
    }
    public void  TimeUp()
    {
        isSpeedUp = true;
    }
    public void TimeDown()
    {
        isSpeedUp = false;
    }
    public void SetLife()
    {
        // Negative values are skipped; Life must stay below Num.Count.
        if (PlayerPrefs.GetInt("Life") >= 0)
        {
            LifeImage.sprite = Num[PlayerPrefs.GetInt("Life")];
        }

    }

    public void AudioZhuangChe()
    {
        // Any nonzero PlayerIsMute value silences the crash sound.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
 
    }
    //回到主菜单
    public void GoMenu()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// 读取速度
    /// </summary>
    int ReadSpeed()
    {
        return PlayerPrefs.GetInt("StarSpeed");
    }
}
