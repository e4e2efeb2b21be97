/*
 * Routes an on-screen control press into the shared Data singleton. On press it records the button
 * id, a shake id and a pressed flag, shows the pressed sprite and plays a click unless muted.
 * Release clears these fields. Ids 1 and 2 also drive extra Data fields and, for id 2, a looping
 * "dududu" sound that lasts only while the button is held.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems ;
public class ChangeButton : MonoBehaviour ,IPointerDownHandler ,IPointerUpHandler{
    public int Button_ID;
    public Button butt;
    public Sprite down;
    public Sprite up;
    public int doudongID;
    public AudioSource dududu;
    void Start()
    {
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Data.Instance.D_ID = doudongID;
        Data.Instance.Audi_ID = 1;
        Data.Instance.IsPush = true;
        butt.image.sprite = down;
        Data.Instance.Butt_ID = Button_ID;
        if(PlayerPrefs.GetInt("PlayerIsMute")==0)
        {
           GetComponent<AudioSource>().Play();
        }
        // For button 1, each press sets time999 to 1 and advances index999 by one.
        if (Button_ID==1)
        {
            Data.Instance.time999 = 1;
            Data.Instance.index999++;

        }
        // Button 2 sets isDowning for as long as it is held. OnPointerUp clears it and stops
        // dududu.
        if (Button_ID==2)
        {
            Data.Instance.isDowning = true; if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
            {
                dududu.Play();
            }
        }
      
        
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // Release always zeroes Butt_ID and Audi_ID, whichever button was pressed, so only the
        // last press is remembered.
        Data.Instance.Audi_ID = 0;
        Data.Instance.IsPush = false;
        butt.image.sprite = up;
        Data.Instance.Butt_ID = 0;
        if (Button_ID==2)
        {
            Data.Instance.isDowning = false;
            dududu.Stop ();
        }
       
    }
}
