/*
 * On-screen button for the shooter mode: m chooses the action, -1 left, 1 right, 0 fire. Press
 * starts the action, swaps the sprite and plays a click. Release stops movement or clears the fire
 * flag that Player3 reads each step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonGame : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public int m;
    public Player3 p;
    public Audio_Ctrl audi;
    public Sprite down;
    public Sprite up;
    private Image SelfImage;
    void Start()
    {
        SelfImage = this.GetComponent<Image>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SelfImage.sprite = down;

        audi.push_2();

        // Values other than -1, 0 and 1 only swap the sprite and play the click.
        if (m == -1)
        {
            p.MoveLeft();
        }
        else if (m == 1)
        {
            p.MoveRight();
        }
        if (m == 0)
        {
            Data3.Instance.tutu = true;
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        SelfImage.sprite = up;
        if (m == -1)
        {
            p.Stop();
        }
        else if (m == 1)
        {
            p.Stop();
        }
        if (m == 0)
        {
            Data3.Instance.tutu = false;
        }
    }
}
