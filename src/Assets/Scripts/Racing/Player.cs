/*
 * Moves the player car between the two lanes used by the obstacles. On hitting an Enemy-tagged
 * trigger it ends the run: it resets timeScale, flags GameOver, leaves a wreck image, plays the
 * crash sound and destroys itself.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public GameObject dieimage;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void MoveLeft()
    {
        if (!Data2.Instance.Pause && !Data2.Instance.GameOver)
        {

            transform.position = new Vector3(3, 2, 0);
        }

    }
    public void MoveRight()
    {
        if (!Data2.Instance.Pause && !Data2.Instance.GameOver)
        {

            transform.position = new Vector3(6, 2, 0);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag == "Enemy")
        {
            // Resets timeScale so Data2's WaitTime counts down in real seconds.
            Time.timeScale = 1f;
            Data2.Instance.GameOver = true;
            Instantiate(dieimage, this.transform.position + new Vector3(-0.5f, -0.5f,0), dieimage.transform.rotation);
            Data2.Instance.AudioZhuangChe();
            Destroy(this.gameObject);
        }
    }
}
