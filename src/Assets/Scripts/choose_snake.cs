/*
 * Moves a decorative snake of 19 segments around a fixed rectangle, one unit every 0.5 s. The head
 * steps along direction, each segment takes the position of the one ahead of it, and change turns
 * the head at the four corners.
 */
using System.Collections.Generic;
using UnityEngine;

public class choose_snake : MonoBehaviour {

    public List<Transform> snake;
    Vector3 headPos;
    float timer = 0.5f;
    Vector3 direction = new Vector3(0, 1, 0);
    // Use this for initialization
    void Start () {
        headPos = snake[0].position;
    }
	
	// Update is called once per frame
	void Update () {
        change();
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            timer = 0.5f;
            snake[0].position += direction;

            // Shifts segments back from index 18 down to 2, so snake needs at least 19 transforms.
            for (int i = 18; i > 1; i--)
            {
                snake[i].position = snake[i - 1].position;
            }
            // Segment 1 takes the head's position from before this step, which headPos holds; then
            // headPos is updated for the next step.
            snake[1].position = headPos;
            headPos = snake[0].position;
        }
        

    }
    void change()
    {
        // The corners (2,9), (7,9), (7,3) and (2,3) turn the head right, down, left and up in
        // turn, a clockwise loop. Unity's Vector3 == compares approximately, so whole-unit steps
        // match exactly.
        if (snake[0].position== new Vector3(2, 9, 0))
        {
            direction = new Vector3(1, 0, 0);
        }
        if (snake[0].position == new Vector3(7, 9, 0))
        {
            direction =new Vector3(0,-1,0);
        }
        if (snake[0].position == new Vector3(7, 3, 0))
        {
            direction = new Vector3(-1, 0, 0);
           
        }
        if (snake[0].position == new Vector3(2, 3, 0))
        {
            direction = new Vector3(0, 1, 0);
        }
    }
}
