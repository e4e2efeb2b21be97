/*
 * Runs an enemy tank on the shared grid. It registers its cells on start and, every 0.8 s after a
 * first 1 s wait, randomly moves, turns or fires. It removes itself from Data_home.EnemyList and
 * destroys itself when a boss fight starts, when ShanDie is set, or when a player bullet calls
 * EnemyDie.
 */
using System.Collections.Generic;
using UnityEngine;
//敌人坦克
public class Tank_Enemy : MonoBehaviour
{
   public int Ene_ID;   //属性
    public Tank_Bullte B;  //坦克的子弹
    public Transform Shoot_;   //产生子弹的父物体
    private float timer=1f;

    private void Start()
    {
        Data_home.Instance.SetEnemyPos(transform);
    }

    private void Update()
    {
        if (!Data_home.Instance.isPause)
        {
            if (!Data_home.Instance.isOver)
            {
                timer -= Time.deltaTime;
                if (timer<0)
                {
                    timer = 0.8f;
                    MoveAndRotate();
                }
            }
        }
        if (Data_home.Instance.isBOSS)
        {
            ClearEnemy();
        }
        if (Data_home.Instance.ShanDie)
        {
            ClearEnemy();
        }
    }


    private void MoveAndRotate()      //控制移动和旋转
    {
        // Random.Range(1, 10) yields 1 to 9. Values 1 and 2 step forward, 3 and 4 turn, and 5 to 9
        // fire, so firing is chosen five times in nine.
        int action = Random.Range(1, 10);
        if (action == 1|| action == 2)
        {
            Data_home.Instance.CleraEnemyPos(transform);
            //移动
            Vector3 pos = transform.position;
            transform.position += transform.up;
            if (!Data_home.Instance.isCanUse(transform))
            {
                transform.position = pos;
            }
            Data_home.Instance.SetEnemyPos(transform);
        }
        else if (action == 3 || action == 4)
        {
            //旋转
            Data_home.Instance.CleraEnemyPos(transform);
            // turns from 0 to 3 gives 0, 90, 180 or 270 degrees, and a blocked turn is reversed by
            // the same amount.
            int turns = Random.Range(0, 4);
            transform.Rotate(new Vector3(0, 0, turns * 90));
            if (!Data_home.Instance.isCanUse(transform))
            {
                transform.Rotate(new Vector3(0, 0, turns * -90));
            }
            Data_home.Instance.SetEnemyPos(transform);
        }
        else
        {
            if (Data_home.Instance.isHaveMap(Shoot_.position))
            {
                Tank_Bullte bullet = Instantiate(B);
                bullet.transform.position = Shoot_.position;
                bullet.transform.rotation = Shoot_.rotation;
            }

        }
    }

    //敌人被子弹消灭
    public void EnemyDie()
    {
        // Each kill adds 50 to both scores, so twenty kills reach the 1000 of Score2 that brings
        // the first boss.
        Data_home.Instance.Score += 50;
        Data_home.Instance.Score2 += 50;
        Data_home.Instance.EnemyList.Remove(this.gameObject);
        Destroy(gameObject);
    }


    private void ClearEnemy()
    {
        Data_home.Instance.EnemyList.Remove(this.gameObject);
        Destroy(gameObject);
    }
}
