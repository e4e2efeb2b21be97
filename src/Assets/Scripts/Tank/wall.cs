/*
 * Marks a wall's rounded cell as taken in Data_home.Map at start. When a boss fight begins, or
 * when an object tagged Bullte or PlayerBullte hits it, the wall frees that cell before destroying
 * itself, so tanks and spawns can use the square again.
 */
using UnityEngine;

public class wall : MonoBehaviour
{
    void Start()
    {
        Vector2 pos=Data_home.Instance.ReturnNum(transform.position);
        Data_home.Instance.Map[(int)pos.x,(int)pos.y]=transform;
    }

    void Update()
    {
        if (Data_home.Instance.isBOSS)
        {
            Vector2 pos = Data_home.Instance.ReturnNum(transform.position);
            Data_home.Instance.Map[(int)pos.x, (int)pos.y] = null;
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag=="Bullte")
        {
            Vector2 pos=Data_home.Instance.ReturnNum(transform.position);
            Data_home.Instance.Map[(int)pos.x, (int)pos.y] = null;
            Destroy(gameObject);
        }
        if (collision.gameObject.tag == "PlayerBullte")
        {
            Vector2 pos = Data_home.Instance.ReturnNum(transform.position);
            Data_home.Instance.Map[(int)pos.x, (int)pos.y] = null;
            Destroy(gameObject);
        }
    }
}
