/*
 * Shown by water_player on a hit. After 0.8 s it returns the player to (5,0,0) and resumes play if
 * lives remain, then hides itself with its timer reset for the next hit.
 */
using UnityEngine;

public class overimage : MonoBehaviour
{
    private float timer = 0.8f;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if(timer < 0)
        {
            timer = 0.8f;

            if(PlayerPrefs.GetInt("water_life") !=0)
            {
                GameObject.Find("Player").transform.position = new Vector3(5,0,0);
                Data_water.Instance.isOver = false;
            }

            gameObject.SetActive(false);
        }
    }
}
