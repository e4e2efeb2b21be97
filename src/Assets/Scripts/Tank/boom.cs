/*
 * Explosion shown when the player tank is hit: it pauses Data_home for one second, placing itself
 * relative to the player. Then, if D_life is at least 1 and no boss is active, it moves the player
 * back to (5,9) through CleraEnemyPos and SetEnemyPos. It unpauses and removes itself.
 */
using UnityEngine;

public class boom : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Data_home.Instance.isPause = true;
        Vector3 playerPos = GameObject.Find("Player").transform.position;
        // Offset is (1,1) by default, with 2 instead of 1 on the x side when x>=8 and on the y
        // side when y>=18; a player at (9,5) gives (7,4).
        if (playerPos.x >= 8 && playerPos.y < 18)
        {
            this.transform.position = playerPos - new Vector3(2, 1, 0);

        }
        else if (playerPos.x < 8 && playerPos.y >= 18)
        {
            this.transform.position = playerPos - new Vector3(1, 2, 0);
        }
        else if (playerPos.x >= 8 && playerPos.y >= 18)
        {
            this.transform.position = playerPos - new Vector3(2, 2, 0);
        }
        else
        {
            this.transform.position = playerPos - new Vector3(1, 1, 0);
        }

    }
    private float timer = 1f;
    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
           // During a boss fight the player is left where it was hit.
           if(PlayerPrefs.GetInt("D_life")>=1&&(!Data_home.Instance.isBOSS))
            {
                Data_home.Instance.CleraEnemyPos(GameObject.Find("Player").transform);
                GameObject.Find("Player").transform.position = new UnityEngine.Vector3(5, 9, 0);
                Data_home.Instance.SetEnemyPos(GameObject.Find("Player").transform);
            }
            // Unpausing always happens, whatever the life count.
            Data_home.Instance.isPause = false;
            Destroy(this.gameObject);
            timer = 1f;
        }
    }
}
