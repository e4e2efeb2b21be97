/*
 * Moving hazard in the water game. While play runs, it steps Dri_ cells left every timer2 seconds,
 * or right when Dri_ is negative, and wraps across columns 0–9.
 */
using UnityEngine;


public class water : MonoBehaviour
{
    public float timer;
    public float timer2;
    public int Dri_ = 1;



    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!Data_water.Instance.isPause && !Data_water.Instance.isOver)
        {
            //开始移动
            timer -= Time.deltaTime;


            if (timer < 0)
            {
                timer = timer2;

                // The position is subtracted, so Dri_ 1 moves toward x 0.
                transform.position -= new Vector3(Dri_, 0, 0);
            }
            //判断移动的位置
            if (transform.position.x < 0)
            {
                // Leaving the range on one side reappears on the other; for example, x −1 becomes
                // 9.
                transform.position = new Vector3(9, transform.position.y, 0);
            }
            if (transform.position.x > 9)
            {
                transform.position = new Vector3(0, transform.position.y, 0);
            }
        }
    }
}
