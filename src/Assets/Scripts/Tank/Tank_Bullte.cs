/*
 * Moves an enemy bullet forward at 20 units per second and destroys it when it leaves the grid or
 * touches the player, an enemy, a PlayerBullte or a wall. Damage to the player is applied by
 * Player_tank's own trigger.
 */
using UnityEngine;
//敌人坦克身上的子弹
public class Tank_Bullte : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (!Data_home.Instance.isHaveMap(transform.position))
        {
            Destroy(gameObject);
        }
        Bullte_Move();
    }
    private void Bullte_Move()
    {
        transform.position += transform.up * Time.deltaTime * 20;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            Destroy(gameObject);
            print("中弹");
        }
        if (collision.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);

        }
        if (collision.gameObject.tag == "PlayerBullte")
        {
            Destroy(gameObject);

        }
        if (collision.gameObject.tag == "wall")
        {
            Destroy(gameObject);
    
        }
    }
}
