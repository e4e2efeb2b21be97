/*
 * Visual and sound feedback for an on-screen arrow. The Image swaps to the down sprite while
 * pressed and back to up on release. A press plays the click unless PlayerPrefs "PlayerIsMute" is
 * nonzero.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class water_butt : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    //方向键UI图片
    public Sprite down;
    public Sprite up;

    //声音
    private AudioSource audioSource;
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
        GetComponent<Image>().sprite = down;

        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            audioSource.Play();
        }
    }






    public void OnPointerUp(PointerEventData eventData)
    {

        GetComponent<Image>().sprite = up;
    }
}
