using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SpeedUP : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
    public Sprite down;
    public Sprite up;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Holding the button calls TimeUp and releasing calls TimeDown, so each speed-up is paired
    /// with one release.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        Data2.Instance.TimeUp();
        GetComponent<Image>().sprite = down;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        Data2.Instance.TimeDown();
        GetComponent<Image>().sprite = up;
    }
}
