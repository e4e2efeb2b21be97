/*
 * Food pickup for the snake game. While play runs it blinks. When an object tagged "player"
 * touches it, it jumps to a random cell, adds score and length in Snake_Data, and spawns a new
 * body segment where the tail just was.
 */
using UnityEngine;

public class Food : MonoBehaviour
{
    //食物生成
    private float timerShan = 0.3f;

    //蛇的预制体
    public GameObject snakePrefab;
    // Start is called before the first frame update
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

        yishanyishan();

    }

    private void yishanyishan()
    {
        // Blink: the countdown resets every 0.3 s, and the sprite is transparent only on the frame
        // it expires; it is opaque on every other frame.
        if (!Snake_Data.Instance.isPause && !Snake_Data.Instance.isDie)
        {
            timerShan -= Time.deltaTime;

            if (timerShan <= 0)
            {
                timerShan = 0.3f;
                GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 0);
            }
            else
            {
                GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
        }
    }
    //吃到食物
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            // Integer Random.Range excludes the upper bound, so the food lands in x 0–9 and y
            // 0–19.
            int w = Random.Range(0, 10);
            int h = Random.Range(0, 20);

            transform.position = new Vector3(w, h, 0);
        }

       
        if (collision.gameObject.tag == "player")
        {
            int w = Random.Range(0, 10);
            int h = Random.Range(0, 20);

            transform.position = new Vector3(w, h, 0);

            // Each piece of food adds 100 points, which keeps the score a multiple of 100 for the
            // speed thresholds in Snake_Data.ChangeSpeed.
            Snake_Data.Instance.score += 100;
            Snake_Data.Instance.length += 1;

            //蛇变长
            GameObject go = Instantiate(snakePrefab);
            // lastPos is the tail position from before the last step, so the new segment fills the
            // cell the tail just left and then follows the body through SnakesMove.
            go.transform.position = Snake_Data.Instance.lastPos;

            Snake_Data.Instance.snakes.Add(go.transform);



        }

    }

}
