/*
 * Redraws the score, best score, level and life counter each frame from Data_home and PlayerPrefs,
 * using NumImage as digit sprites indexed by value. Once isOver is set, it also runs the game-over
 * sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//游戏场景的UI信息
public class Game4_UI : MonoBehaviour
{
    public List<Sprite> NumImage;
    public List<SpriteRenderer> OverBlock;
    public Image gewei, shiwei, baiwei, qianwei, wanwei;
    public Image Maxgewei, Maxshiwei, Maxbaiwei, Maxqianwei, Maxwanwei;
    public Image life;
    private float DieWhit;
    private int index;
    public GameObject ove_;      //游戏失败的界面
    public Image levelge, levelshi;   //UI中的关卡图片

    private void Start()
    {
        
    }
    private void Update()
    {
        ShowScore();
        ShowMaxScore();
        ShowLevel();
        ShowLife();
        Over();
    }
    private void ShowScore()
    {
        // Five digit images show the score's last five digits, so 1250 gives 0, 5, 2, 1, 0 from
        // ones up to ten-thousands.
        gewei.sprite = NumImage[Data_home.Instance.Score % 10];
        shiwei.sprite = NumImage[Data_home.Instance.Score / 10 % 10];
        baiwei.sprite = NumImage[Data_home.Instance.Score / 100 % 10];
        qianwei.sprite = NumImage[Data_home.Instance.Score / 1000 % 10];
        wanwei.sprite = NumImage[Data_home.Instance.Score / 10000 % 10];

        // The best score is saved as soon as the live score passes it.
        if (Data_home.Instance.Score > PlayerPrefs.GetInt("TankMaxScore"))
        {
            PlayerPrefs.SetInt("TankMaxScore", Data_home.Instance.Score);
        }
    }

    private void ShowMaxScore()
    {
        Maxgewei.sprite = NumImage[PlayerPrefs.GetInt("TankMaxScore") % 10];
        Maxshiwei.sprite = NumImage[PlayerPrefs.GetInt("TankMaxScore") / 10 % 10];
        Maxbaiwei.sprite = NumImage[PlayerPrefs.GetInt("TankMaxScore") / 100 % 10];
        Maxqianwei.sprite = NumImage[PlayerPrefs.GetInt("TankMaxScore") / 1000 % 10];
        Maxwanwei.sprite = NumImage[PlayerPrefs.GetInt("TankMaxScore") / 10000 % 10];
    }

    private void ShowLevel()  //代码更新关卡图片
    {
        levelge.sprite = NumImage[Data_home.Instance.level % 10];
        levelshi.sprite = NumImage[Data_home.Instance.level / 10 % 10];
    }

    private void ShowLife()
    {
        // The stored life count indexes NumImage directly, so it must stay within the list.
        life.sprite = NumImage[PlayerPrefs.GetInt("D_life")];
    }

    private void Over()
    {
        if (Data_home.Instance.isOver)
        {
            // After 0.8 s of game over, one OverBlock per frame turns opaque white. The first
            // block also plays the sound and opens ove_, and after the 200th (index 199) scene 1
            // loads. OverBlock therefore needs 200 entries, and the sweep's length depends on
            // frame rate.
            DieWhit += Time.deltaTime;
            if (DieWhit > 0.8f && index <= 199)
            {
                if (index == 0)
                {

                    if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
                    {
                        GetComponent<AudioSource>().Play();
                        print("结束音效");
                    }
                    ove_.SetActive(true);

                }

                OverBlock[index].color = new Color32(255, 255, 255, 255);
                index += 1;
                if (index > 199)
                {
                    SceneManager.LoadScene(1);
                }
            }
        }

    }
}
