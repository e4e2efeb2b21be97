/*
 * Shared state, HUD and menu actions for the water game, reached through the static Instance.
 * Lives are kept in PlayerPrefs "water_life". On a hit, water_player lowers the count and sets
 * isOver; overimage clears isOver while lives remain; and this Update runs the game-over sequence
 * once lives reach 0. Each frame it also redraws the life, score and best-score digits, saving the
 * best score under "waterMaxScore".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Data_water : MonoBehaviour
{
    //单例
    private static Data_water _instance;
    public static Data_water Instance
    {
        get { return _instance; }
    }



    //保持单例
    private void Awake()
    {
        // The first instance becomes the shared one; later copies destroy their GameObject.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //判断游戏是否结束
    public bool isPause;
    public bool isOver;

    //获取当前分数
    public int Score;

    //UI分数图片
    public List<Sprite> NumImage;

    public Text AudiText;

    //游戏暂停
    public GameObject pau;
    public GameObject ove;

    
    private float DieWhit = 0;
    private int index = 0;
    public List<SpriteRenderer> OverBlock;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The life count is used directly as a sprite index, so it has to stay within 0–9; Again
        // sets it to 4.
        life.sprite = NumImage[PlayerPrefs.GetInt("water_life")];

        if (isOver)
        {
            // isOver with lives left is only a short pause, which overimage ends; zero lives leads
            // to the full sequence below.
            if (PlayerPrefs.GetInt("water_life") == 0)
            {

                DieWhit += Time.deltaTime;

                // After 0.8 s, one OverBlock turns opaque per frame at indexes 0 through 199, then
                // scene 1 loads.
                if (DieWhit > 0.8f
                   &&
                  index <= 199)
                {
                    // The first frame plays the sound and shows the ove panel. When "isDele_AD" is
                    // 0 or unset, it also loads scene 1 immediately.
                    if (index == 0)
                    {
                        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
                        {
                            GetComponent<AudioSource>().Play();
                        }

                        ove.SetActive(true);

                        if (PlayerPrefs.GetInt("isDele_AD") == 0)
                        {
                            SceneManager.LoadScene(1);
                        }
                    }

                    OverBlock[index].color = new Color32(255, 255, 255, 255);
                    index++;

                    if (index > 199)
                    {

                        SceneManager.LoadScene(1);
                    }
                }
            }
        }

        ShowScore();
        ShowMaxScore();

        //返回键返回主界面
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
            }
        }
    }



    //获取当前分数组件
    public Image gewei, shiwei, baiwei, qianwei, wanwei;
    public Image Maxgewei, Maxshiwei, Maxbaiwei, Maxqianwei, Maxwanwei;
    public Image life;
    private void ShowScore()
    {
        // Same digit split as the snake HUD, (Score / 10^n) % 10; for example, 250 gives 0, 5, 2,
        // 0, 0. Values above 99999 show only their lower five digits.
        gewei.sprite = NumImage[Score % 10];
        shiwei.sprite = NumImage[(Score / 10) % 10];
        baiwei.sprite = NumImage[(Score / 100) % 10];
        qianwei.sprite = NumImage[(Score / 1000) % 10];
        wanwei.sprite = NumImage[(Score / 10000) % 10];

        // The best score is saved on every frame it is beaten, and ShowMaxScore reads it back on
        // that same frame.
        if (Score > PlayerPrefs.GetInt("waterMaxScore"))
        {
            PlayerPrefs.SetInt("waterMaxScore", Score);
        }
    }
    //显示最大分数
    private void ShowMaxScore()
    {
        Maxgewei.sprite = NumImage[PlayerPrefs.GetInt("waterMaxScore") % 10];
        Maxshiwei.sprite = NumImage[(PlayerPrefs.GetInt("waterMaxScore") / 10) % 10];
        Maxbaiwei.sprite = NumImage[(PlayerPrefs.GetInt("waterMaxScore") / 100) % 10];
        Maxqianwei.sprite = NumImage[(PlayerPrefs.GetInt("waterMaxScore") / 1000) % 10];
        Maxwanwei.sprite = NumImage[(PlayerPrefs.GetInt("waterMaxScore") / 10000) % 10];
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
    //重新开始游戏
    public void Again()
    {
        // Lives persist in PlayerPrefs across scene loads, so restarting refills them before the
        // game scene reloads.
        PlayerPrefs.SetInt("water_life", 4);
        SceneManager.LoadScene(6);
    }
    //暂停游戏

    public void SetPause()
    {
        // Pause has no effect while isOver is set.
        if (!isOver)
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




}
