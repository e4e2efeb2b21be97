/*
 * Central state and game loop for the snake game, reached through the static Instance set in
 * Awake. Each time the step timer runs out, Update moves the head one cell in direction Dric_ID,
 * moves each body segment into the place of the one ahead, and records the head position for the
 * next step. The timer then restarts at timerFlag × changeTimer. Buttons set the direction and
 * changeTimer, Food grows snakes and adds score, and SnakeHead sets isDie and calls Over. After
 * death, Update lights the OverBlock sprites one per frame, then loads scene 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Snake_Data : MonoBehaviour
{

    /// <summary>
    /// Lit one per frame after death at indexes 0 through 199, so the list needs at least 200
    /// entries.
    /// </summary>
    public List<SpriteRenderer> OverBlock;

    private float DieWhit = 0;
    private int index = 0;
    //单例
    private static Snake_Data _instance;
    public static Snake_Data Instance
    {
        get { return _instance; }
    }

    //保持单例
    private void Awake()
    {
        // The first instance becomes the shared one; any later copy destroys its whole GameObject.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void Start()
    {
        // snakes[0] is the head. StartPos holds the head's position from before the current step,
        // so that segment 1 can move there.
        StartPos = snakes[0].position;
    }
    //蛇身体
    public List<Transform> snakes;

    //游戏状态
    public bool isPause;
    public bool isDie;

    public int Dric_ID = 1;

    //     1是上
    //     2是下
    //     3是左
    //     4是右

    //蛇移动时间
    public float timer = 1;
    //移动标志时间间隔
    public float timerFlag = 0.5f;
    //变换加速度
    public float changeTimer = 1;

    //蛇的移动速度
    public int speed = 1;

    //蛇的长度
    public int length = 3;

    //蛇的起始坐标
    private Vector3 StartPos;

    //蛇尾巴的xy坐标
    public Vector3 lastPos;

    public Text AudiText;

    //判断游戏是否失败
    public GameObject diespr_;

    //游戏暂停
    public GameObject pau;

    //分数
    public int score;
    public int maxscore;






    // Update is called once per frame
    void Update()
    {
        //改变速度
        ChangeSpeed();

        // When the countdown expires the timer is reset before moving, so this block runs even
        // while paused or dead. SnakeMove and SnakesMove do nothing in those states, and StartPos
        // then stays on the unmoved head.
        timer -= Time.deltaTime;

        //监测小蛇是否移动
        if (timer <= 0)
        {

            //重置移动小蛇时间
            timer = timerFlag * changeTimer;

            //小蛇头的移动方向
            SnakeMove();

            //蛇身体是否移动
            SnakesMove();

            //记录小蛇头的起始位置
            StartPos = snakes[0].position;
        }


        // Death sequence: after a 0.5 s wait, one OverBlock turns opaque per frame, so the 200
        // blocks take 200 frames.
        if (isDie)
        {
            DieWhit += Time.deltaTime;

            if (DieWhit > 0.5f
                        &&
                       index <= 199
                       )
            {
                // The first frame of the sequence plays the death sound. When PlayerPrefs
                // "isDele_AD" is 0 or unset, it also loads scene 1 right away.
                if (index == 0)
                {
                    
                    if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
                    {
                        GetComponent<AudioSource>().Play();
                    }
                    if (PlayerPrefs.GetInt("isDele_AD") == 0)
                    {
                        SceneManager.LoadScene(1);
                    }
                }

                OverBlock[index].color = new Color32(255, 255, 255, 255);
                index++;

                if (index > 199)
                {
                   
                    // Once the last block is lit, scene 1 is loaded.
                    SceneManager.LoadScene(1);
                }
            }
        }

         //返回键返回主界面
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
            }
        }

       
    }
    //蛇头移动
    public void SnakeMove()
    {
        //向指定方位移动
        if (!isPause && !isDie)
        {
            // Direction codes map to unit steps: 1 is +y, 2 is −y, 3 is −x, 4 is +x.
            if (Dric_ID == 1)
            {
                snakes[0].position += new Vector3(0, 1, 0);
            }
            else if (Dric_ID == 2)
            {
                snakes[0].position += new Vector3(0, -1, 0);
            }
            else if (Dric_ID == 3)
            {
                snakes[0].position += new Vector3(-1, 0, 0);
            }
            else if (Dric_ID == 4)
            {
                snakes[0].position += new Vector3(1, 0, 0);
            }

            // Read before SnakesMove shifts the body, so it is the tail position of the previous
            // step; Food places new segments here.
            lastPos = snakes[snakes.Count - 1].position;

        }


    }
    //蛇身体
    public void SnakesMove()
    {
        if (!isPause && !isDie)
        {
            //遍历蛇的所有身体
            for (int i = snakes.Count - 1; i > 1; i--)
            {
                // Walking from the tail toward the head copies each segment onto the one ahead
                // before that one moves. For example, with four pieces, 3 takes 2's spot, then 2
                // takes 1's spot. snakes needs at least two entries.
                snakes[i].position = snakes[i - 1].position;
            }

            // Segment 1 takes the head's pre-step position, since the head has already moved.
            snakes[1].position = StartPos;
        }


    }



    //返回主菜单
    public void GoMenu()
    {
        SceneManager.LoadScene(1);

        if (PlayerPrefs.GetInt("isDele_AD") == 0)
        {


        }
    }
    //静音

    public void SetMute()
    {
        // Toggles the shared "PlayerIsMute" preference, which every sound check in these games
        // reads, and relabels AudiText.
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




    //失败界面
    public void Over()
    {
        diespr_.SetActive(true);

        //游戏结束声音
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().Play();
        }

    }
    //重新开始游戏
    public void Again()
    {
        SceneManager.LoadScene(7);

    }
    //暂停游戏

    public void SetPause()
    {
        // Pausing and unpausing are ignored once the snake has died.
        if (!isDie)
        {
            if (!isPause)
            {
                isPause = true;

                pau.SetActive(true);


                if (PlayerPrefs.GetInt("isDele_AD") == 0)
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



    //变速
    void ChangeSpeed()
    {
        // Thresholds are compared with ==, which works because the score rises in steps of 100 and
        // each threshold is a multiple of 100. The new settings stay in place after the score
        // moves past a threshold. For example, at 800 the interval becomes 0.3 s, or 0.15 s while
        // the speed button is held. At 9000 only the displayed speed changes.
        if (score == 300)
        {
            timerFlag = 0.4f;

            speed = 2;
        }
        else if (score == 800)
        {
            timerFlag = 0.3f;

            speed = 3;
        }
        else if (score == 1600)
        {
            timerFlag = 0.2f;

            speed = 4;
        }
        else if (score == 2800)
        {
            timerFlag = 0.1f;

            speed = 5;
        }
        else if (score == 4800)
        {
            timerFlag = 0.08f;

            speed = 6;
        }
        else if (score == 6000)
        {
            timerFlag = 0.07f;

            speed = 7;
        }
        else if (score == 7000)
        {
            timerFlag = 0.06f;

            speed = 8;
        }
        else if (score == 8000)
        {
            timerFlag = 0.05f;

            speed = 9;
        }
        else if (score == 9000)
        {
            speed = 10;
        }
    }
}
