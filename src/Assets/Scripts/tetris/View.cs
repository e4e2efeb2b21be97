using UnityEngine;

public enum StateID
{
    /// <summary>
    /// Zero is reserved for "no state", so the real states start at 1.
    /// </summary>
    NullStateID = 0,
    Menu,
    Play,
    Pause,
    GameOver,

}

public enum Transition
{
    NullTransition = 0,
    StartButtonClick,
}


public class View : MonoBehaviour
{


    private RectTransform GameName;

    private RectTransform ButtonUI;





    // Start is called before the first frame update
    void Start()
    {
        // The paths are relative to this transform. The result is null if the child is missing or
        // is not a RectTransform.
        GameName = transform.Find("UI/GameName") as RectTransform;
        ButtonUI = transform.Find("UI/Button_UI") as RectTransform;

    }

    // Update is called once per frame
    void Update()
    {

    }







}
