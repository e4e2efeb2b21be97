/*
 * Runs the game-selection menu. GameID cycles through six entries, and each entry shows one
 * preview object, a letter sprite and a two-digit speed display. Games 2–4 allow speed adjustment.
 * EnterGame writes the chosen speed and any starting lives to PlayerPrefs, then loads the matching
 * scene (indices 2–7). Update blinks OverImage once a second, mirrors Speed into "StarLevel",
 * keeps the mute label in step with the stored flag and handles the Android back key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Choose : MonoBehaviour {
    /// <summary>
    /// Current speed; ChooseGame resets it to 1 each time the selected game changes.
    /// </summary>
    int Speed = 1;
    /// <summary>
    /// Selected entry, kept in 1..6 by the wrap-around in ShowNextGame and ShowLastGame.
    /// </summary>
    int GameID = 1;
    public GameObject OverImage;
    public List<Sprite> ZM;
    public GameObject NextImage;
    public GameObject Game1;
    public GameObject Game2;
    public GameObject Game3;
    public GameObject Game4;
    public GameObject Game5;
    public GameObject Game6;
    public Image SpeedImage;
    public Image SpeedImage2;
    public List<Sprite> NUM;
    float time = 1;
    public Text AudiText;
    public Image S_Image;
    public Sprite L_Image;
    public Sprite L_Image2;
    // Use this for initialization
    void Start () {
        ChooseGame();
        SetSpeed();
        // Resets the shared "Life" count to 4 each time the menu starts.
        PlayerPrefs.SetInt("Life", 4);
    }
	
	// Update is called once per frame
	void Update () {
        SetText();
        // Written every frame, so "StarLevel" always holds the speed currently shown, whichever
        // game is selected.
        PlayerPrefs.SetInt("StarLevel", Speed);
        time += Time.deltaTime;
        // time starts at 1, so the blink toggles on the first frame and then roughly once per
        // second.
        if (time>=1)
        {
            time = 0;
            if (OverImage.activeSelf)
            {
                OverImage.SetActive(false);
            }
            else
            {
                OverImage.SetActive(true);
            }
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the back key calls the same exit path as the Exit button.
            if (Input.GetKeyDown(KeyCode.Escape)) { GameObject.Find("tt").GetComponent<tt>().Btn_Exit(); }
        }
	}
    public void ShowNextGame()
    {
        // Wraps 6 → 1; ShowLastGame wraps 1 → 6.
        GameID=GameID+1;
        if (GameID==7)
        {
            GameID = 1;
        }
        ChooseGame();
    }
    public void ShowLastGame()
    {
        GameID=GameID-1;
        if (GameID==0)
        {
            GameID = 6;
        }
        ChooseGame();
    }
    /// <summary>
    /// 选择速度
    /// </summary>
    void SetSpeed()
    {
        // Splits Speed into two digit sprites. For example, Speed 23 shows NUM[3] as the ones
        // digit and NUM[2] as the tens digit, so NUM needs at least ten sprites.
        SpeedImage.sprite = NUM[Speed % 10];
        SpeedImage2.sprite = NUM[Speed / 10 % 10];
    }
    public void UP_()
    {
        // Games 2 and 3 cycle speed through 1..9 and game 4 through 1..99. For other games, UP_
        // and DOWN_ do nothing.
        if (GameID == 2 || GameID == 3)
        {
            Speed++;
            if (Speed > 9) { Speed = 1; }
            SetSpeed();
        }
        if (GameID == 4)
        {
            Speed++;
            if (Speed > 99) { Speed = 1; }
            SetSpeed();
        }
    }
    public void DOWN_()
    {
        if (GameID == 2 || GameID == 3)
        {
            Speed--;
            if (Speed < 1) { Speed = 9; }
            SetSpeed();
        }
        if (GameID == 4)
        {
            Speed--;
            if (Speed < 1) { Speed = 99; }
            SetSpeed();
        }
    }
    void ChooseGame()
    {
        // Every switch resets Speed to 1 and hides all six previews before showing one.
        Speed = 1;
        S_Image.sprite = L_Image2;
        Game1.SetActive(false);
        Game2.SetActive(false);
        Game3.SetActive(false);
        Game4.SetActive(false);
        Game5.SetActive(false);
        Game6.SetActive(false);
        switch (GameID)
        {
            case 1:
                // Entry 1 shows Game2 and entry 2 shows Game1; the other entries show the object
                // with the same number.
                Game2.SetActive(true);
                // ZM is indexed by GameID - 1, so it needs six sprites in menu order.
                NextImage.GetComponent<Image>().sprite = ZM[GameID - 1];
                SpeedImage.sprite = NUM[1];
                SpeedImage2.sprite = NUM[0];
                break;
            case 2:
                Game1.SetActive(true);
                NextImage.GetComponent<Image>().sprite = ZM[GameID - 1];
                SpeedImage.sprite = NUM[1];
                SpeedImage2.sprite = NUM[0];
                break;
            case 3:
                NextImage.GetComponent<Image>().sprite = ZM[GameID - 1];
                Game3.SetActive(true);
                SpeedImage.sprite = NUM[1];
                SpeedImage2.sprite = NUM[0];
                // Selecting entry 3 resets the stored "HitBlock" value to 4 and the
                // "HitBlockScore" to 0.
                PlayerPrefs.SetInt("HitBlock", 4);
                PlayerPrefs.SetInt("HitBlockScore", 0);
                break;
            case 4:
                NextImage.GetComponent<Image>().sprite = ZM[GameID - 1];
                Game4.SetActive(true);
                S_Image.sprite = L_Image;
                SpeedImage.sprite = NUM[1];
                SpeedImage2.sprite = NUM[0];
                break;
            case 5:
                // Entries 5 and 6 display 00 because they have no adjustable speed.
                SpeedImage.sprite = NUM[0];
                SpeedImage2.sprite = NUM[0];
                NextImage.GetComponent<Image>().sprite = ZM[GameID - 1];
                    Game5.SetActive(true);
                break;
            case 6:
                SpeedImage.sprite = NUM[0];
                SpeedImage2.sprite = NUM[0];
                NextImage.GetComponent<Image>().sprite = ZM[GameID - 1];
                    Game6.SetActive(true);
                break;
        }
    }
    public void Exit()
    {
        GameObject.Find("tt").GetComponent<tt>().Btn_Exit();
    }
    public void EnterGame()
    {
        // Entry n loads build scene n + 1. Entries 2–5 first store speed or starting lives for the
        // target scene.
        switch (GameID)
        {
            case 1:
                SceneManager.LoadScene(2);
                break;
            case 2:
                SceneManager.LoadScene(3);
                // SceneManager.LoadScene finishes at the end of the frame, so this pref is written
                // before the new scene starts even though it follows the call.
                PlayerPrefs.SetInt("StarSpeed", Speed);
                break;
            case 3:
                PlayerPrefs.SetInt("HitBlockSpeed", Speed);
                SceneManager.LoadScene(4);
                break;
            case 4:
                PlayerPrefs.SetInt("D_life", 4);
                PlayerPrefs.SetInt("StarLevel", Speed);
                SceneManager.LoadScene(5);
                break;
            case 5:
                PlayerPrefs.SetInt("water_life", 4);
                SceneManager.LoadScene(6);
                break;
            case 6:
                SceneManager.LoadScene(7);
                break;
        }
    }
    /// <summary>
    /// Toggles only the stored flag. SetText, called every Update, picks up the change on the next
    /// frame.
    /// </summary>
    public void SetMute()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute")==0)
        {
            PlayerPrefs.SetInt("PlayerIsMute", 1);
        }
        else
        {
            PlayerPrefs.SetInt("PlayerIsMute", 0);
        }
    }
    public void SetText()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute")==0)
        {
            AudiText.text = "静音";
        }
        else
        {
            AudiText.text = "声音";
        }
    }

}
