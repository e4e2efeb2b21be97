/*
 * Tank-mode boss: each instance takes an id from Data_home.BossNum, which cycles 0, 1, 2. While
 * the game runs it steps one unit sideways every 0.8 seconds and fires on a 1-in-3 roll. After 20
 * player-bullet hits it ends the boss phase, moves the player back to (5,9), spawns the wall
 * prefab for its id, raises the level and sets 16 enemy tanks.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
    public Transform shoot_;
    public Boss_bull bossbull;
    /// <summary>
    /// Set to 20 in Start; each hit takes one and adds 50 score, so a full kill gives 1000 points.
    /// </summary>
    private int bossHP;

    private int bossID = 0;
    public GameObject wall_1;
    public GameObject wall_2;
    public GameObject wall_3;
    // Start is called before the first frame update
    void Start()
    {
        bossHP = 20;
        bossID = Data_home.Instance.BossNum;
        // Ids run 0, 1, 2 and then wrap, since the boss with id 2 resets the counter to 0.
        Data_home.Instance.BossNum++;
        if (bossID == 2)
        {
            Data_home.Instance.BossNum = 0;
        }
    }
    private float timer = 0.8f;
    private int direction = 1;
    // Update is called once per frame
    void Update()
    {
        if(!Data_home.Instance.isPause&&(!Data_home.Instance.isOver))
        {
                    timer -= Time.deltaTime;
                    if (timer < 0)
                    {
                        timer = 0.8f;
                                // Starting at x=5 the path is 6, 5, 4, 3, 4, 5, 6 and repeats,
                                // because direction only flips past those bounds.
                                if (this.transform.position.x > 5)
                                {
                                    direction = -1;
                                }
                                if (this.transform.position.x < 4)
                                {
                                    direction = 1;
                                }
                                this.transform.position += new Vector3(direction, 0, 0);

                                int roll = Random.Range(0, 3);
                                if (roll == 0)
                                {
                                    Boss_bull bullet = Instantiate(bossbull);
                                    bullet.transform.position = shoot_.position;
                                    bullet.transform.rotation = this.transform.rotation;

                                }

                    }


        }
        
        // Checked every frame, even while paused or over, so a boss at 0 HP is removed at once.
        BossDie();
    }

    public void BossInjured()
    {
        bossHP--;
        Data_home.Instance.Score += 50;
    }
    private void BossDie()
    {
        
        if (bossHP <= 0)
        {
            // Clearing isBOSS also makes every live Boss_bull destroy itself on its next Update.
            Data_home.Instance.isBOSS = false;
            GameObject.Find("Player").transform.position = new UnityEngine.Vector3(5, 9, 0);
            Data_home.Instance.SetEnemyPos(GameObject.Find("Player").transform);
            switch (bossID)
            {
                case 0:
                    Instantiate(wall_1);
                    break;
                case 1:
                    Instantiate(wall_2);
                    break;
                case 2:
                    Instantiate(wall_3);
                    break;
                default:
                    break;
            }
            Data_home.Instance.level ++;
            Data_home.Instance.EnemyTankNum = 16;
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "PlayerBullte")
        {
            BossInjured();
        }
    }
}
