using System.Collections.Generic;
using UnityEngine;

public class Block : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The wall is removed from listwall before it is destroyed, so the list keeps no destroyed
        // wall from this path.
        if (this.transform.position.y < 0f)
        {
            Data2.Instance.listwall.Remove(this.gameObject);
            Destroy(this.gameObject);
        }
    }
}
