/*
 * Boss bullet: moves along its own down direction at 20 scaled units per second. It is destroyed
 * below y=0, when the boss phase ends, or when a player bullet touches it. On hitting the
 * player-tagged object it calls BeInjured there and destroys itself after a short delay.
 */
using UnityEngine;

public class Boss_bull : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        Bullte_Move();
        if (this.transform.position.y < 0)
        {
            
            Destroy(this.gameObject);
        }
        if (Data_home.Instance.isBOSS == false)
        {
            Destroy(this.gameObject);
        }
    }

    private void Bullte_Move()
    {
        // Boss sets the bullet's rotation to its own, so -up is the boss's facing down.
        this.transform.position += -transform.up * Time.deltaTime * 20;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {


        if (collision.gameObject.tag == "PlayerBullte")
        {
            Destroy(this.gameObject);
        }
        if (collision.gameObject.tag == "player")
        {
            collision.gameObject.GetComponent<Player_tank>().BeInjured();
            Destroy(this.gameObject,0.01f);
        }
    }
}
