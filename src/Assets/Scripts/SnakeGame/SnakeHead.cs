using UnityEngine;

/// <summary>
/// Checks the head against the board bounds every frame; the board is x 0 to 9 and y 0 to 19 in
/// world units.
/// </summary>
public class SnakeHead : MonoBehaviour
{
  

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //判断是否出界失败
        if (transform.position.x < 0 ||
            transform.position.x > 9 ||
            transform.position.y < 0 ||
            transform.position.y > 19
            )
        {
            Snake_Data.Instance.isDie = true;

            // Deactivating the head stops this Update, so leaving the board calls Over only once.
            gameObject.SetActive(false);

            Snake_Data.Instance.Over();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //判断是否撞到自己
        if (collision.gameObject.tag == "player")
        {
            // isDie is set before Over so that SnakeMove and SnakesMove stop moving the snake on
            // the next step.
            Snake_Data.Instance.isDie = true;
            
            Snake_Data.Instance.Over();

        }

        

    }


}
