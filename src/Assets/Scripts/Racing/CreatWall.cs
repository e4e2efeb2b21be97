/*
 * Each step moves this generator down one unit and spawns a pair of wall blocks at x 0 and x 9,
 * height 19, as its children. Each block is added to Data2.listwall, and Block removes and
 * destroys it once it drops below y 0.
 */
using UnityEngine;

public class CreatWall : MonoBehaviour
{
    public GameObject wall;

    private float time;
    private int indexer;

    private float WallTime = 0.3f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Steps come every 0.06 s while isSpeedUp is set and every 0.3 s otherwise.
        if(Data2.Instance.isSpeedUp)
        {
            WallTime = 0.06f;
        }
        if(!Data2.Instance.isSpeedUp)
        {
            WallTime = 0.3f;
        }
        if (!Data2.Instance.Pause && !Data2.Instance.GameOver)
        {
            time += Time.deltaTime;
            if (time >= WallTime)
            {
                time = 0f;
                indexer++;
                transform.position -= new Vector3(0f, 1f, 0f);

                // indexer runs 1, 2, 3: the third step spawns nothing and resets the count,
                // leaving a one-row gap every three rows.
                if(indexer != 3)
                {
                    GameObject g = Instantiate(wall);
                    g.transform.parent = this.transform;
                    g.transform.position = new Vector3(0f, 19, 0);
                    Data2.Instance.listwall.Add(g);

                    GameObject g1 = Instantiate(wall);
                    g1.transform.parent = this.transform;
                    g1.transform.position = new Vector3(9f, 19, 0f);
                    Data2.Instance.listwall.Add(g1);
                }

                if (indexer == 3)
                {
                    indexer = 0;
                }
            }
        }
    }
}
