/*
 * Draws the snake game's score, best score, length and speed as rows of digit sprites, reading the
 * live values from Snake_Data every frame. The best score is kept in PlayerPrefs under
 * "SnakeMaxScore". It is drawn once at start and redrawn only when the current score beats it, and
 * that same check also saves the new best.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class SnakeNUM : MonoBehaviour
{
    public List<Sprite> NumImage;
    //分数
    public Image ScoreGe;
    public Image ScoreShi;
    public Image ScoreBai;
    public Image ScoreQian;
    public Image ScoreWan;
    //最大分数
    public Image Maxgewei;
    public Image Maxshiwei;
    public Image Maxbaiwei;
    public Image Maxqianwei;
    public Image Maxwanwei;
    //长度
    public Image LenGe;
    public Image LenShi;
    public Image LenBai;
    //速度

    public Image SpeedGe;
    public Image SpeedShi;

    void Start()
    {
        ShowMaxScore();
    }

    // Update is called once per frame
    void Update()
    {
        ShowScore();
        ShowLength();
        ShowSpeed();
    }

    //显示分数
    private void ShowScore()
    {
        // Each digit is (value / 10^n) % 10, used as an index into NumImage, so NumImage must hold
        // ten digit sprites in order 0–9. For example, score 1350 gives 0, 5, 3, 1, 0 from the
        // ones place upward. Scores above 99999 show only their lower five digits.
        ScoreGe.sprite = NumImage[Snake_Data.Instance.score % 10];
        ScoreShi.sprite = NumImage[(Snake_Data.Instance.score / 10) % 10];
        ScoreBai.sprite = NumImage[(Snake_Data.Instance.score / 100) % 10];
        ScoreQian.sprite = NumImage[(Snake_Data.Instance.score / 1000) % 10];
        ScoreWan.sprite = NumImage[(Snake_Data.Instance.score / 10000) % 10];


        // GetInt returns 0 when the key is missing, so the first nonzero score is always saved.
        if (Snake_Data.Instance.score > PlayerPrefs.GetInt("SnakeMaxScore"))
        {
            PlayerPrefs.SetInt("SnakeMaxScore", Snake_Data.Instance.score);

            ShowMaxScore();
        }
    }

    //显示最大分数
    private void ShowMaxScore()
    {
        Maxgewei.sprite = NumImage[PlayerPrefs.GetInt("SnakeMaxScore") % 10];
        Maxshiwei.sprite = NumImage[(PlayerPrefs.GetInt("SnakeMaxScore") / 10) % 10];
        Maxbaiwei.sprite = NumImage[(PlayerPrefs.GetInt("SnakeMaxScore") / 100) % 10];
        Maxqianwei.sprite = NumImage[(PlayerPrefs.GetInt("SnakeMaxScore") / 1000) % 10];
        Maxwanwei.sprite = NumImage[(PlayerPrefs.GetInt("SnakeMaxScore") / 10000) % 10];
    }

    //显示速度
    private void ShowSpeed()
    {

        // Speed is shown with two digits and length with three, so they wrap at 100 and 1000.
        SpeedGe.sprite = NumImage[Snake_Data.Instance.speed % 10];
        SpeedShi.sprite = NumImage[(Snake_Data.Instance.speed / 10) % 10];
    }
    //显示长度
    private void ShowLength()
    {
        LenGe.sprite = NumImage[Snake_Data.Instance.length % 10];
        LenShi.sprite = NumImage[(Snake_Data.Instance.length / 10) % 10];
        LenBai.sprite = NumImage[(Snake_Data.Instance.length / 100) % 10];
    }
}
