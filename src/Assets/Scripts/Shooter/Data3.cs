/*
 * Runs the block-shooter mode as a singleton. On a timer every block in BlockList moves down one
 * unit and a new random row spawns at the top. The step time shrinks as a speed level stored in
 * PlayerPrefs rises every 90 seconds. Block3 raises isDie when a block passes y=1; after a
 * one-second delay a life is taken and scene 4 reloads, or on the last life the end panel shows
 * and scene 1 loads. Score, lives and speed persist in PlayerPrefs between these reloads.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class Data3 : MonoBehaviour
{
    public bool IsPause;
    public int Score;
    public int MaxScore;
    public Transform Parent;
    public GameObject Block;
    public float time1 = 1f;
    public float time2=1f;
    public Image Life;

    public bool isDie;
    public float DieWhit=1f;
    /// <summary>
    /// Every block still on the board; MoveBlock walks it, and B removes entries it destroys.
    /// </summary>
    public List<GameObject> BlockList = new List<GameObject>();

    public List<Sprite> Num;
    
    public bool tutu;
    private int index;
    public List<SpriteRenderer> OverBlock;
    public GameObject pau;
    public GameObject ove;
    public Audio_Ctrl audi;

    public Image Speedgewei;
    public Image Speedshiwei;
    /// <summary>
    /// Seconds until the speed level next rises.
    /// </summary>
    public float Time60 = 90f;
    public Text pauText;
    public static Data3 Instance { get; private set; }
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

    private void Start()
    {
        Score = PlayerPrefs.GetInt("HitBlockScore");
        // Step interval from speed level: level 3 gives 1 - 0.3 = 0.7 seconds, and level 9 gives
        // the shortest step, 0.1 seconds.
        time1=1f-(PlayerPrefs.GetInt("HitBlockSpeed")*0.1f);
        ShowLife();
        CreatBlock();
        ShowMaxScore();
        ShowScore();
        SetSpeed();
        // A life count of 4 marks a new game, so the start music plays only then.
        if (PlayerPrefs.GetInt("HitBlock")==4)
        {
            audi.start_();
        }

    }
    private void  Update()        
    {
        PauseText();
        // Level 9 is the cap, so the step time never drops below 0.1 seconds.
        if (PlayerPrefs.GetInt("HitBlockSpeed") < 9)
        {
            Time60 -= Time.deltaTime;
            if (Time60 < 0)
            {
                Time60 =90f;
                PlayerPrefs.SetInt("HitBlockSpeed", PlayerPrefs.GetInt("HitBlockSpeed") + 1);
                time1=1f-(PlayerPrefs.GetInt("HitBlockSpeed")*0.1f);
                SetSpeed();
            }
        }
        time2 -= Time.deltaTime;
        // The step timer keeps counting down while paused or dead, but blocks only move and spawn
        // when neither is set.
        if (time2 <= 0 &&(!isDie)&&(!IsPause))
        {
            time2 = time1;
            MoveBlock();
            CreatBlock();
        }

        if (isDie)
        {
            DieWhit -= Time.deltaTime;
            // Lives other than 1 mean another try: Die takes a life and the scene reloads with the
            // saved score.
            if(DieWhit<0&&PlayerPrefs.GetInt("HitBlock")!=1)
            {             
                Die();
                SceneManager.LoadScene(4);
            }
            else if(DieWhit < 0&&PlayerPrefs.GetInt("HitBlock") == 1)
            {
                ove.SetActive(true);
                if (index <= 199)
                {
                    if(index==0)
                    {
                        audi.over_();
                        // When isDele_AD is 0, scene 1 loads straight away; otherwise the 200
                        // OverBlock entries are coloured one per frame before scene 1 loads.
                        if (PlayerPrefs.GetInt("isDele_AD") == 0)
                        {
                            SceneManager.LoadScene(1);
                        }
                    }
                    OverBlock[index].color = new Color32(255, 255, 255, 255);
                    index++;
                    if(index>199)
                    {
                        SceneManager.LoadScene(1);     
                    }
                }              
            }
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            //当用户按XX键时退出程序
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
            }
        }
    }

    public void CreatBlock()
    {
        // Row across x=0..9 at y=19; each cell has a 1 in 2 chance of a block, so a row can be
        // empty or full.
        for (int i = 0; i<10; i++)
        {
            int roll=Random.Range(0, 2);
            if (roll == 1)
            {
                GameObject tempBlock = Instantiate(this.Block, new Vector3(i, 19, 0), this.transform.rotation);
                tempBlock.transform.SetParent(Parent);
                BlockList.Add(tempBlock);
            }
        }
    }

    
    private void MoveBlock()
    {
        for(int i = 0; i < BlockList.Count; i++)
        {
            BlockList[i].transform.position += Vector3.down;
        }
    }

    public void  ShowScore()
    {
        // Saves the score on every refresh, so it survives the scene 4 reload after losing a life.
        PlayerPrefs.SetInt("HitBlockScore", Score);
        gewei.sprite = Num[Score% 10];
        shiwei.sprite = Num[Score / 10 % 10];
        baiwei.sprite = Num[Score / 100 % 10];
        qianwei.sprite = Num[Score / 1000 % 10];
        wanwei.sprite = Num[Score / 10000 % 10];
    }

    public void ShowMaxScore()
    {
        Maxgewei.sprite = Num[PlayerPrefs.GetInt("Game3MaxScore") % 10];
        Maxshiwei.sprite = Num[PlayerPrefs.GetInt("Game3MaxScore") / 10 % 10];
        Maxbaiwei.sprite = Num[PlayerPrefs.GetInt("Game3MaxScore") / 100 % 10];
        Maxqianwei.sprite = Num[PlayerPrefs.GetInt("Game3MaxScore") / 1000 % 10];
        Maxwanwei.sprite = Num[PlayerPrefs.GetInt("Game3MaxScore") / 10000 % 10];
    }
    public void GoMenu()
    {
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Ignored once isDie is set; PauseText updates the label every frame.
    /// </summary>
    public void Pause()
    {
        if(!isDie)
        {
            if (!IsPause )
            {
                pau.SetActive(true);
                IsPause = true;
            }
            else
            {
                IsPause = false;
                pau.SetActive(false);
            }
        }
    }
    public void SetMute()
    {
        // Any value other than 0 is set back to 0.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            PlayerPrefs.SetInt("PlayerIsMute", 1);
        }
        else
        {
            PlayerPrefs.SetInt("PlayerIsMute", 0);
        }
    }
    /// <summary>
    /// Resets to 4 lives and score 0; the speed level is not reset.
    /// </summary>
    public void Again()
    {       
        SceneManager.LoadScene(4);
        PlayerPrefs.SetInt("HitBlock", 4);
        PlayerPrefs.SetInt("HitBlockScore", 0);
    }
    public void ShowLife()
    {
        // Lives index Num directly, so they must stay between 0 and Num.Count - 1.
        Life.sprite = Num[PlayerPrefs.GetInt("HitBlock")];
    }
    public void Die()
    {
        PlayerPrefs.SetInt("HitBlock", PlayerPrefs.GetInt("HitBlock") - 1);
    }

    public void SetSpeed()
    {
        Speedgewei.sprite = Num[PlayerPrefs.GetInt("HitBlockSpeed") % 10];
        Speedshiwei.sprite = Num[PlayerPrefs.GetInt("HitBlockSpeed") / 10 % 10];
    }
    public void PauseText()
    {
        if (IsPause)
        {
            pauText.text="继续";
        }
        else
        {
            pauText.text = "暂停";
        }
    }

}
