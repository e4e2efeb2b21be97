/*
 * Moves the shooter ship along the bottom row in steps: buttons set direction, and every 0.05
 * scaled seconds Move shifts the ship one unit that way, clamped to x 0..9 with y reset to 0.
 * While the fire flag is held it also spawns a bullet at the ship on every step, about 20 a second
 * at timeScale 1.
 */
using UnityEngine;

public class Player3 : MonoBehaviour
{
   
    public GameObject Bull;
    private int direction;
    float time = 0.05f;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Movement and firing stop once the board is lost.
        if (Data3.Instance.isDie == false)
        {
            Move();
        }
        
    }

    public void MoveLeft()
    {
        direction = -1;
    }

    public void MoveRight()
    {
        direction = 1;
    }
    public void Stop()
    {
        direction = 0;
    
    }

    private void Move()
    {

        
        if (Data3.Instance.IsPause == false)
        {
            time -= Time.deltaTime;
            if(time<=0)
            {
                if (Data3.Instance.tutu)
                {
                    GameObject tempBull=Instantiate(Bull);
                    tempBull.transform.position = this.transform.position;                   
                }
                time = 0.05f;
                transform.position += new Vector3(direction, 0, 0);
                // Clamping rebuilds the whole position, so y and z are forced to 0 at either edge.
                if (transform.position.x <= 0)
                {
                    transform.position = new Vector3(0, 0, 0);
                }else if (this.transform.position.x >= 9)
                {
                    this.transform.position = new Vector3( 9, 0, 0);
                }
            }
        }
    }
}
