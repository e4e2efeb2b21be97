/*
 * Player bullet: climbs 1.2 units every frame, regardless of frame time, until y=19.5. On hitting
 * a Block3-tagged object it destroys both, takes the block out of Data3.BlockList so MoveBlock
 * never touches it again, adds 5 points and raises the saved best score when beaten.
 */
using System.Collections.Generic;
using UnityEngine;

public class B : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * 1.2f);
        if (transform.position.y >= 19.5f)
        {
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Block3")
        {
            Destroy(this.gameObject);
            Data3.Instance.BlockList.Remove(collision.gameObject);

            Destroy(collision.gameObject);
            Data3.Instance.Score += 5;
            Data3.Instance.ShowScore();
            if (Data3.Instance.Score > PlayerPrefs.GetInt("Game3MaxScore"))
            {
                PlayerPrefs.SetInt("Game3MaxScore", Data3.Instance.Score);
                Data3.Instance.ShowMaxScore();
            }
        }
    }


}
