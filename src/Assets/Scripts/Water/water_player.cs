/*
 * Player piece of the water game. Move_Left, Move_Right, Move_Up and Move_Down keep it on columns
 * 0–9 and rows 0–12, moving in vertical steps of 2 and ignoring input while paused or over.
 * Reaching row 12 drops a copy of lixiade there after 0.1 s, scores 50 and returns the piece to
 * (5,0,0). Touching an object tagged "water" shows overimage beside the player, sets
 * Data_water.isOver and spends one life.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class water_player : MonoBehaviour
{
    public bool isOK;
    /// <summary>
    /// Blink state: shanTimer counts down from 0.1 s while the sprite is visible, then back up to
    /// 0.1 s while it is faded.
    /// </summary>
    private bool isShan = false;
    private float shanTimer = 0.1f;
    private float Liutimer = 0.1f;


    public GameObject lixiade;
    public GameObject overimage;

    void Start()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }




    // Update is called once per frame
    void Update()
    {
        if (!Data_water.Instance.isPause && !Data_water.Instance.isOver)
        {
            //闪烁
            if (!isShan)
            {
                shanTimer -= Time.deltaTime;

                if (shanTimer < 0)
                {
                    isShan = true;

                    // Alpha 1 of 255 leaves the sprite almost invisible for the faded half of the
                    // blink.
                    GetComponent<SpriteRenderer>().color = new Color32(225, 255, 255, 1);

                }
            }
            else
            {
                shanTimer += Time.deltaTime;

                if (shanTimer > 0.1f)
                {
                    isShan = false;
                    GetComponent<SpriteRenderer>().color = new Color32(225, 255, 255, 255);
                }
            }
        }

        //自动掉落
        if (transform.position.y == 12)
        {
            // The exact comparison with 12 works because the piece starts at y 0 and moves only by
            // ±2, so it lands on 12 exactly, and Move_Up stops it there. The 0.1 s countdown runs
            // even while paused.
            Liutimer -= Time.deltaTime;

            if(Liutimer<0)
            {
                Liutimer = 0.1f;

               // The spawned copy stays at the reached spot, and the player restarts at the bottom
               // centre.
               GameObject obj = Instantiate(lixiade);
                obj.transform.position = transform.position;

                transform.position = new Vector3(5,0,0);
                Data_water.Instance.Score += 50;
            }
        }
    }

    //触发左移
    public void Move_Left()
    {

        if (transform.position.x > 0
            && !Data_water.Instance.isPause
            && !Data_water.Instance.isOver)
        {
            transform.position += new Vector3(-1, 0, 0);
        }
    }
    //右移
    public void Move_Right()
    {

        if (transform.position.x < 9
            && !Data_water.Instance.isPause
            && !Data_water.Instance.isOver)
        {
            transform.position += new Vector3(1, 0, 0);
        }
    }
    //上移
    public void Move_Up()
    {

        if (transform.position.y < 12
            && !Data_water.Instance.isPause
            && !Data_water.Instance.isOver)
        {
            // From 0, steps of 2 reach 12 after six presses; the check blocks any step past it.
            transform.position += new Vector3(0, 2, 0);
        }
    }
    //下移
    public void Move_Down()
    {

        if (transform.position.y > 0
            && !Data_water.Instance.isPause
            && !Data_water.Instance.isOver)
        {
            transform.position += new Vector3(0, -2, 0);
        }
    }






    //碰撞
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //碰到水
        if (collision.gameObject.tag == "water" && !Data_water.Instance.isOver)
        {
            overimage.SetActive(true);
            //判断坐标移动坐标
            if (transform.position.x > 1 && transform.position.x < 8)
            {
                // The marker sits up and to the right of the player. Within one column of either
                // edge it is instead shifted 1.5 toward the centre.
                overimage.transform.position = transform.position + new Vector3(0.5f, 0.5f, 0);
            }
            else if (transform.position.x <= 1)
            {
                overimage.transform.position = transform.position + new Vector3(1.5f, 0.5f, 0);
            }
            else if (transform.position.x >= 8)
            {
                overimage.transform.position = transform.position + new Vector3(-1.5f, 0.5f, 0);
            }


            // Setting isOver freezes movement, the water and the blinking until overimage clears
            // it or the game ends.
            Data_water.Instance.isOver = true;

            int life = PlayerPrefs.GetInt("water_life");

            // Lives never go below 0; at 0, Data_water starts the game-over sequence.
            if(life>0)
            {
                PlayerPrefs.SetInt("water_life",life-1);
            }
           
        }
    }
}
