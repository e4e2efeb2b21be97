/*
 * Touch button for the snake game. A nonzero buttonID is a direction (1 up, 2 down, 3 left, 4
 * right, as in Snake_Data). ID 0 is a speed-up button that stays in effect while it is held. Every
 * press plays the button's AudioSource unless PlayerPrefs "PlayerIsMute" is nonzero.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class Snake_Button : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int buttonID = 0;


    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (buttonID != 0)
        {
            // A new direction is accepted unless it is the exact opposite of the current one, so
            // the head cannot turn straight back into its neck. Pressing the current direction is
            // also accepted.
            if (Snake_Data.Instance.Dric_ID == 1)
            {
                if (buttonID != 2)
                {
                    Snake_Data.Instance.Dric_ID = buttonID;
                    // A negative timer makes Snake_Data.Update step the snake on its next frame
                    // instead of waiting out the interval.
                    Snake_Data.Instance.timer = -1;
                }
            }
            else if (Snake_Data.Instance.Dric_ID == 2)
            {
                if (buttonID != 1)
                {
                    Snake_Data.Instance.Dric_ID = buttonID;
                    Snake_Data.Instance.timer = -1;
                }
            }
            else if (Snake_Data.Instance.Dric_ID == 3)
            {
                if (buttonID != 4)
                {
                    Snake_Data.Instance.Dric_ID = buttonID;
                    Snake_Data.Instance.timer = -1;
                }
            }
            else if (Snake_Data.Instance.Dric_ID == 4)
            {
                if (buttonID != 3)
                {
                    Snake_Data.Instance.Dric_ID = buttonID;
                    Snake_Data.Instance.timer = -1;
                }
            }
        }
        else
        {
            // changeTimer multiplies the step interval, so holding this button halves it; for
            // example, 0.4 s becomes 0.2 s.
            Snake_Data.Instance.changeTimer = 0.5f;
        }

        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            audioSource.Play();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Releasing any button, direction or speed, restores the normal interval.
        Snake_Data.Instance.changeTimer = 1f;
    }



}
