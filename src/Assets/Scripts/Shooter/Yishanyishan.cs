using UnityEngine;

public class Yishanyishan : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Plays the default clip of the Animation component on this object when it starts.
        this.GetComponent<Animation>().Play();
    }
}
