using UnityEngine;

public class Block3 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A block below y = 1 sets the shared isDie flag. Nothing here clears it.
        if (transform.position.y < 1)
        {
            Data3.Instance.isDie = true;
        }
    }

}
