/*
 * Moves the player's bullet forward and removes it when it leaves the grid, passes y 12 during a
 * boss fight, or touches an enemy, bullet, boss or wall. An enemy it touches is killed through
 * EnemyDie. Each removal frees one slot of the three-bullet limit kept in Data_home.Bullte_Num.
 */
using UnityEngine;
//player坦克上的子弹
public class Player_Bull : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        if (!Data_home.Instance.isHaveMap(transform.position))
        {
            Bullte_Clear();
        }
        if (Data_home.Instance.isBOSS)
        {
            if (transform.position.y>12f)
            {
                Bullte_Clear();
            }
        }
        Bullte_Move();
    }

    private void Bullte_Move()
    {
        // Travels 20 units per second along its local up, which Player_tank.Shoot copied from the
        // tank.
        transform.position += transform.up * Time.deltaTime * 20;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag=="Enemy")
        {
            collision.gameObject.GetComponent<Tank_Enemy>().EnemyDie();
            Bullte_Clear();
        }
        if (collision.gameObject.tag=="Bullte")
        {
            Bullte_Clear();
        }
        if (collision.gameObject.tag == "Boss")
        {
            Bullte_Clear();
        }
        if (collision.gameObject.tag == "wall")
        {
            Bullte_Clear();
        }
    }

    private bool isClear;
    /// <summary>
    /// Several paths can call this in one frame, and Destroy takes effect only at frame end.
    /// isClear keeps Bullte_Num from dropping more than once per bullet.
    /// </summary>
    private void Bullte_Clear()
    {
        if (!isClear)
        {
            isClear = true;
            Data_home.Instance.Bullte_Num -= 1;
        }
        Destroy(gameObject);
    }
}
