using UnityEngine;

public class Water : MonoBehaviour {
    float timer = 0.8f;
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Steps one unit left every 0.8 seconds. Once x drops below 0, it jumps back to x 9.
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            timer = 0.8f;
            this.transform.position -= new Vector3(1, 0, 0);
        }


        if (transform.position.x<0)
        {
            transform.position = new Vector3(9, transform.position.y, 0);
        }

    }
}
