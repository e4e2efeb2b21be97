using UnityEngine;

public class Player3 : MonoBehaviour
{
   
    public GameObject Bull;
    private int PlayerType;
    float time = 0.05f;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Data3.Instance.isDie == false)
        {
            Move();
        }
        
    }

    public void MoveLeft()
    {
        PlayerType = -1;
    }

    public void MoveRight()
    {
        PlayerType = 1;
    }
    public void Stop()
    {
        PlayerType = 0;
    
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
                transform.position += new Vector3(PlayerType, 0, 0);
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
