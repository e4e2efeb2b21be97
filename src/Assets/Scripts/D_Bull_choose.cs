using UnityEngine;

public class D_Bull_choose : MonoBehaviour {
    public GameObject bom;
    float t = 0.4f;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (bom.activeSelf)
        {
            t -= Time.deltaTime;
            if (t<=0)
            {
                t = 0.4f;
                bom.SetActive(false); }
        }
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject!=null)
        {
            bom.SetActive(true);
        }
    }

}
