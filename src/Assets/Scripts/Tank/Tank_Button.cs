/*
 * Turns presses of an on-screen button into Data_home input. Pressing sets Direction_ID to this
 * button's ID and, for non-zero IDs, sets isPush. Releasing clears both and resets the hold timer
 * that Player_tank uses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//按钮
public class Tank_Button : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public int ID;
    public Sprite down, up;
    AudioSource audioSource;
    int i;
    private void Start()
    {
        audioSource=GetComponent<AudioSource>();
    }
    private void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Data_home.Instance.isPause)
        {

            GetComponent<Image>().sprite = down;
            Data_home.Instance.Direction_ID = ID;
            // ID 0 sets Direction_ID to 0 without isPush, so it never starts movement.
            if (ID!=0)
            {
                Data_home.Instance.isPush = true;

            }
            if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
            {
                audioSource.Play();
            }
        }

    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release is handled even while paused, so a button held when the game pauses does not
        // stay pushed.
        GetComponent<Image>().sprite = up;
        Data_home.Instance.Direction_ID = 0;
        if (ID != 0)
        {
            Data_home.Instance.isPush = false;
            Data_home.Instance.timer = 0;
        }
    }
}
