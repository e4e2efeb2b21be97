/*
 * Holds the shared state of a falling-block game as a scene singleton and draws its numbers with
 * digit sprites. Each frame Update advances the button-hold timer that Shape reads and redraws the
 * score, record and speed from the Num sprites. It also saves a new record to PlayerPrefs.
 * GameManager reads NowShap, NexShap and isNow to spawn pieces, and calls RandomShap to roll the
 * next preview. OverOverOver sets isOver, after which Update lights one OverBlock per tick and
 * opens the leaderboard once five are lit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Data : MonoBehaviour
{
    [HideInInspector] public float time999 = 0.6f;
    [HideInInspector] public int index999;
    /// <summary>
    /// time999 counts down from 0.6 s, and once it reaches zero Update forces index999 to 0 on
    /// every frame. While index999 is 9, spri latches true, and nothing here clears it. While it is
    /// true, RandomShap freezes the preview and OverOverOver plays spr_ instead of over_.
    /// </summary>
    [HideInInspector] public bool spri;
    public GameObject anim;
    public GameObject spr_Image;
    [HideInInspector] public float Speed = 1f;
    /// <summary>
    /// Seconds the current button has been held; Shape starts repeating left or right moves once
    /// this passes 0.15.
    /// </summary>
    [HideInInspector] public float PushTime;
    [HideInInspector] public bool IsPush;
    [HideInInspector] public int Butt_ID;
    [HideInInspector] public int Score;
    [HideInInspector] public int NowShap;
    [HideInInspector] public int NexShap;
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
    public Image image;
    public List<Sprite> NextImage;
    public List<Sprite> Num;
    public List<SpriteRenderer> OverBlock;

    public bool isOver;
    [HideInInspector] public bool isNow = true;
    private int index;

    private float attackTimer;
    private float attackTime = 0.01f;

    public GameObject die;
    public GameObject pau;

    [HideInInspector] public bool isDowning;
    [HideInInspector] public bool isshakeCamera;

    [HideInInspector] public int D_ID;
    [HideInInspector] public int Audi_ID;

    public GameObject phb_;

    public static Data Instance
    {
        get;
        private set;
    }

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        else
            Destroy(Instance);
    }

    private void Start()
    {
        Score = 0;
        // Random.Range with int bounds excludes the upper bound, so both picks are 0 to 6, and
        // NextImage and AllShape need at least seven entries.
        NowShap = UnityEngine.Random.Range(0, 7);
        NexShap = UnityEngine.Random.Range(0, 7);
        image.sprite = NextImage[NexShap];
        ShowMaxScore();
        GameObject.Find("Audio").GetComponent<Audio_Ctrl>().start_();
    }

    private void Update()
    {
        time999 -= Time.deltaTime;
        if (time999 <= 0f)
        {
            index999 = 0;
        }
        if (index999 == 9 && spri == false)
        {
            spri = true;
        }
        Pushing();
        ShowScore(Score);
        SpeedUp();
        // Equality also triggers this. When Score first passes the record, ShowMaxScore saves it
        // but draws the old value it read, so the new record appears one frame later.
        if (PlayerPrefs.GetInt("PlayerMaxScore") <= Score)
        {
            ShowMaxScore();
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
            }
        }
        // attackTimer starts at 0, so the first OverBlock lights on the first frame isOver is
        // seen. The timer is then reloaded with attackTime and clamped at 0. When a frame lasts
        // longer than 0.01 s, one block lights per frame.
        if (isOver)
        {
            if (attackTimer > 0f)
            {
                attackTimer -= Time.deltaTime;
            }
            if (attackTimer < 0f)
            {
                attackTimer = 0f;
            }
            if (attackTimer == 0f)
            {
                GameOverState();
                attackTimer = attackTime;
            }
        }
    }

    /// <summary>
    /// Called right after GameManager spawns the previous NexShap. While spri is true the preview
    /// is not rerolled, so that same shape keeps spawning.
    /// </summary>
    public void RandomShap()
    {
        if (spri == false)
        {
            NexShap = UnityEngine.Random.Range(0, 7);
            image.sprite = NextImage[NexShap];
        }
    }

    /// <summary>
    /// Fills the five digit images right to left, place k getting score / 10^k % 10. For 2048
    /// ScoreLength gives 4, and units to thousands show 8, 4, 0, 2. Zero resets all five, lengths 1
    /// to 4 set only their own places, and above 99999 every place shows 9.
    /// </summary>
    private void ShowScore(int score)
    {
        if (ScoreLength(score) == 0)
        {
            gewei.sprite = Num[0];
            shiwei.sprite = Num[0];
            baiwei.sprite = Num[0];
            qianwei.sprite = Num[0];
            wanwei.sprite = Num[0];
        }
        else if (ScoreLength(score) == 1)
        {
            gewei.sprite = Num[score];
        }
        else if (ScoreLength(score) == 2)
        {
            gewei.sprite = Num[score % 10];
            shiwei.sprite = Num[score / 10 % 10];
        }
        else if (ScoreLength(score) == 3)
        {
            gewei.sprite = Num[score % 10];
            shiwei.sprite = Num[score / 10 % 10];
            baiwei.sprite = Num[score / 100 % 10];
        }
        else if (ScoreLength(score) == 4)
        {
            gewei.sprite = Num[score % 10];
            shiwei.sprite = Num[score / 10 % 10];
            baiwei.sprite = Num[score / 100 % 10];
            qianwei.sprite = Num[score / 1000 % 10];
        }
        else if (ScoreLength(score) == 5)
        {
            gewei.sprite = Num[score % 10];
            shiwei.sprite = Num[score / 10 % 10];
            baiwei.sprite = Num[score / 100 % 10];
            qianwei.sprite = Num[score / 1000 % 10];
            wanwei.sprite = Num[score / 10000 % 10];
        }
        else
        {
            gewei.sprite = Num[9];
            shiwei.sprite = Num[9];
            baiwei.sprite = Num[9];
            qianwei.sprite = Num[9];
            wanwei.sprite = Num[9];
        }
    }

    private void ShowMaxScore(int maxscore)
    {
        if (ScoreLength(maxscore) == 0)
        {
            Maxgewei.sprite = Num[0];
            Maxshiwei.sprite = Num[0];
            Maxbaiwei.sprite = Num[0];
            Maxqianwei.sprite = Num[0];
            Maxwanwei.sprite = Num[0];
        }
        else if (ScoreLength(maxscore) == 1)
        {
            Maxgewei.sprite = Num[maxscore];
        }
        else if (ScoreLength(maxscore) == 2)
        {
            Maxgewei.sprite = Num[maxscore % 10];
            Maxshiwei.sprite = Num[maxscore / 10 % 10];
        }
        else if (ScoreLength(maxscore) == 3)
        {
            Maxgewei.sprite = Num[maxscore % 10];
            Maxshiwei.sprite = Num[maxscore / 10 % 10];
            Maxbaiwei.sprite = Num[maxscore / 100 % 10];
        }
        else if (ScoreLength(maxscore) == 4)
        {
            Maxgewei.sprite = Num[maxscore % 10];
            Maxshiwei.sprite = Num[maxscore / 10 % 10];
            Maxbaiwei.sprite = Num[maxscore / 100 % 10];
            Maxqianwei.sprite = Num[maxscore / 1000 % 10];
        }
        else if (ScoreLength(maxscore) == 5)
        {
            Maxgewei.sprite = Num[maxscore % 10];
            Maxshiwei.sprite = Num[maxscore / 10 % 10];
            Maxbaiwei.sprite = Num[maxscore / 100 % 10];
            Maxqianwei.sprite = Num[maxscore / 1000 % 10];
            Maxwanwei.sprite = Num[maxscore / 10000 % 10];
        }
        else
        {
            Maxgewei.sprite = Num[9];
            Maxshiwei.sprite = Num[9];
            Maxbaiwei.sprite = Num[9];
            Maxqianwei.sprite = Num[9];
            Maxwanwei.sprite = Num[9];
        }
    }

    /// <summary>
    /// Counts decimal digits by testing the largest place first. 305 fails the 10000 and 1000
    /// tests, and 305 / 100 = 3, so it returns 3. Zero and negatives return 0; above 99999 returns
    /// 6.
    /// </summary>
    private int ScoreLength(int len)
    {
        if (len > 99999)
            return 6;
        if (len / 10000 >= 1)
            return 5;
        if (len / 1000 >= 1)
            return 4;
        if (len / 100 >= 1)
            return 3;
        if (len / 10 >= 1)
            return 2;
        if (len >= 1)
            return 1;
        return 0;
    }

    /// <summary>
    /// Reads the stored record, overwrites it when Score is higher, then draws the value it read.
    /// PlayerPrefs.GetInt gives 0 for a key never set.
    /// </summary>
    private void ShowMaxScore()
    {
        int num = PlayerPrefs.GetInt("PlayerMaxScore");
        if (Score > num)
        {
            PlayerPrefs.SetInt("PlayerMaxScore", Score);
        }
        ShowMaxScore(num);
    }

    /// <summary>
    /// Below 10 only the units image changes; from 10 up both places are drawn, so 99 shows 9 and
    /// 9.
    /// </summary>
    public void SpeedUp()
    {
        if (Speed < 10)
        {
            Speedgewei.sprite = Num[(int)Speed];
        }
        else
        {
            Speedgewei.sprite = Num[(int)Speed % 10];
            Speedshiwei.sprite = Num[(int)Speed / 10 % 10];
        }
    }

    /// <summary>
    /// Lights one more OverBlock per call, and index stops advancing after 200 calls. The list
    /// needs an entry for every index reached. When the fifth block lights, the leaderboard opens
    /// and Score is offered to it.
    /// </summary>
    private void GameOverState()
    {
        if (index <= 199)
        {
            OverBlock[index].color = new Color32(255, 255, 255, 255);
            index++;
            if (index == 5)
            {
                phb_.SetActive(true);
                phb_.GetComponent<PHB>().ChaRu(Score);
                if (PlayerPrefs.GetInt("isDele_AD") == 0)
                {
                }
            }
        }
    }

    public void OverOverOver()
    {
        isOver = true;
        pau.SetActive(false);
        die.SetActive(true);
        if (spri == false)
        {
            GameObject.Find("Audio").GetComponent<Audio_Ctrl>().over_();
        }
        else
        {
            GameObject.Find("Audio").GetComponent<AudioSource>().mute = false;
            GameObject.Find("Audio").GetComponent<Audio_Ctrl>().spr_();
        }
    }

    public void Pushing()
    {
        if (IsPush == true)
        {
            PushTime += Time.deltaTime;
        }
        else
        {
            PushTime = 0f;
        }
    }

    public void ShowChooseScene()
    {
        SceneManager.LoadScene(1);
    }
}
