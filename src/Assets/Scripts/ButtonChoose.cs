/*
 * Swaps an Image between a pressed and a released sprite as the pointer goes down and up. On press
 * it also plays this object's AudioSource, unless the "PlayerIsMute" preference is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ButtonChoose : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    public Sprite down;
    public Sprite up;
    AudioSource audioSource;
    // Use this for initialization
    void Start () {
        audioSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnPointerDown(PointerEventData eventData )
    {
        GetComponent<Image>().sprite = down;
        if (PlayerPrefs.GetInt("PlayerIsMute")==0)
        {
            audioSource.Play();
        }
       
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GetComponent<Image>().sprite = up;
    }
}
