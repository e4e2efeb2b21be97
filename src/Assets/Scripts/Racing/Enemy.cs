/*
 * Each obstacle registers itself in Data2's wall list when created. It spawns the next obstacle
 * once when it scrolls down to y=7, and at y=-3 it removes itself, adds 10 points and refreshes
 * the score, best-score and speed displays.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    void Start()
    {
        Data2.Instance.listwall.Add(this.gameObject);
    }

    bool spawnedNext = false;
    void Update()
    {
        // Exact float compares work because Parent moves in whole units from y=18, so y=7 is
        // reached after 11 steps.
        if(transform.position.y==7f&&(!spawnedNext))
        {
            spawnedNext = true;
            Data2.Instance.CreatEnemy_();
        }
        if (transform.position.y == -3f&& spawnedNext == true)
        {
            Data2.Instance.listwall.Remove(this.gameObject);
            Destroy(this.gameObject);
            Data2.Instance.CarMaxScore += 10;
            Data2.Instance.SaveScore();
            Data2.Instance.ShowScore();
            Data2.Instance.ShowMaxScore();
            Data2.Instance.ShowSpeed();
        }
    }
    private void FixedUpdate()
    {
    }
}
