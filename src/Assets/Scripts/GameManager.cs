/*
 * Spawns one falling piece at a time and handles pause, game over and scene changes. While not
 * paused, Update creates a piece whenever none is current. The piece calls FallDown on landing,
 * which clears the slot so the next Update spawns again. If ctrl.model instead reports game over,
 * play stops and Data.OverOverOver runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject Parent;
    /// <summary>
    /// Starts true, so no piece spawns until S_P_Game first unpauses.
    /// </summary>
    public bool IsPause = true;
    public GameObject PauseImage;
    public Text pauText;
    public GameObject Plan;

    public Shape[] AllShape;
    private Shape CurrentShap;
    
    private Ctrl ctrl;

    private void Awake()
    {
        ctrl = GetComponent<Ctrl>();
    }

    private void Start()
    {

    }

    private void Update()
    {
        if (IsPause)
        {
            return;
        }
        if (CurrentShap == null)
        {
            CreatShape();
        }
    }

    //暂停/开始 游戏
    public void S_P_Game()
    {
        // After game over the toggle does nothing, though the label below is still refreshed.
        if (Data.Instance.isOver == false)
        {
            if (IsPause == true)
            {
                IsPause = false;
                if(CurrentShap != null)
                {
                    CurrentShap.Resume();
                }
                PauseImage.SetActive(false);
            }
            else
            {
                IsPause = true;
                if (CurrentShap != null)
                {
                    CurrentShap.Stop();
                }
                PauseImage.SetActive(true);
                if (PlayerPrefs.GetInt("isDele_AD") == 0)
                {
                }
            }
        }
        PauseText();
    }

    private void CreatShape()
    {
        // The first spawn uses NowShap; every later one uses the previewed NexShap, then asks Data
        // to roll a new preview.
        if (Data.Instance.isNow == true)
        {
            Data.Instance.isNow = false;
            CurrentShap = Instantiate(AllShape[Data.Instance.NowShap]);
            CurrentShap.transform.parent = Parent.transform;
            // The piece reads ctrl and this in its first Update, which comes on a later frame than
            // this call.
            CurrentShap.Init(ctrl, this);
        }
        else
        {
            CurrentShap = Instantiate(AllShape[Data.Instance.NexShap]);
            CurrentShap.transform.parent = Parent.transform;
            CurrentShap.Init(ctrl, this);
            Data.Instance.RandomShap();
        }
    }

    public void FallDown()
    {
        CurrentShap = null;
        if (ctrl.model.isGameOver() == true)
        {
            // Pausing keeps Update from spawning after the game ends.
            IsPause = true;
            Data.Instance.OverOverOver();
        }
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void GoOn()
    {
        S_P_Game();
        Plan.SetActive(false);
    }

    public void AgainGame()
    {
        SceneManager.LoadScene(2);
    }

    public void GoMenu()
    {
        SceneManager.LoadScene(1);
        if(PlayerPrefs.GetInt("isDele_AD") == 0)
        {
        }
    }

    public void PauseText()
    {
        if (IsPause == true)
        {
            pauText.text = "继续";
        }
        else
        {
            pauText.text = "暂停";
        }
    }
}
