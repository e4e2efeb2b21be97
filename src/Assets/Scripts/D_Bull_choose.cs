/*
 * When any collider enters this object's 2D trigger, the bom object is shown for 0.4 s and then
 * hidden.
 */
using UnityEngine;

public class D_Bull_choose : MonoBehaviour {
    public GameObject bom;
    float timer = 0.4f;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (bom.activeSelf)
        {
            timer -= Time.deltaTime;
            if (timer<=0)
            {
                timer = 0.4f;
                bom.SetActive(false); }
        }
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        // A trigger while bom is already visible leaves the countdown alone, so the 0.4 s is
        // counted from when bom first became visible.
        if (collision.gameObject!=null)
        {
            bom.SetActive(true);
        }
    }

}
