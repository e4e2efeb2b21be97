/*
 * Drives one falling piece. Start fixes its fall interval from the score and hooks the on-screen
 * Left, Right, Up and Rotate buttons to it. Update repeats held left or right moves and drops the
 * piece one row per interval. Each sideways move, rotation and fall is applied first and undone if
 * ctrl.model.CanUse rejects the new transform. A rejected fall steps the piece back, stops it,
 * places it with PlaceShap and calls GameManager.FallDown, which clears the slot for the next
 * piece. Init must run before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shape : MonoBehaviour
{
    public GameObject spri;
    private bool isSpri;
    private Transform pivot;
    private Ctrl ctrl;
	
    private bool isStop;
    private float timer;
    private float stepTime = 1f;

    private bool isSpeedUp;

    private GameManager gamemanager;

    private void Awake()
    {
        // Child named "A" is the rotation centre that Rotate turns about.
        pivot = transform.Find("A");
    }

    // Use this for initialization
    private void Start()
    {
        SetSpeed();

        // Each piece adds its own listeners to shared buttons; a piece with isStop set ignores
        // Move_Left, Move_Right and Rotate.
        GameObject.Find("UI/Game_UI/Control/Left").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Move_Left();
        });

        GameObject.Find("UI/Game_UI/Control/Right").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Move_Right();
        });

        GameObject.Find("UI/Game_UI/Control/Up").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Move_Up();
        });

        GameObject.Find("UI/Game_UI/Control/Rotate").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            Rotate();
        });

    }

    // Update is called once per frame
    void Update()
    {
        // Once a button has been held 0.15 s, the piece moves one column every frame. This runs
        // before the isStop check, but the move methods check isStop themselves.
        float pushTime = Data.Instance.PushTime;
        switch(Data.Instance.Butt_ID)
        {
            case 3:
                if (pushTime > 0.15f)
                {
                    Move_Left();
                }
                break;
            case 4:
                if (pushTime > 0.15f)
                {
                    Move_Right();
                }
                break;
        }

        if (isStop)
        {
            return;
        }
        timer += Time.deltaTime;
        // isDowning cuts the interval to a fifteenth: with stepTime 0.6 the piece falls every 0.04
        // s.
        if (Data.Instance.isDowning == false && timer > stepTime)
        {
            timer = 0f;
            Fall();
        }
        if (Data.Instance.isDowning == true && timer > stepTime / 15f)
        {
            timer = 0f;
            Fall();
        }
        
    }

    public void Init(Ctrl ctrl_, GameManager gamemanager_)
    {
        ctrl = ctrl_;
        gamemanager = gamemanager_;
    }

    private void Fall()
    {
        Vector3 tempPos = transform.position;
        tempPos.y -= 1f;
        transform.position = tempPos;
        if(Data.Instance.Audi_ID == 1)
        {
            Debug.Log("xia yin xiao");
        }

        // Blocked: return to the last valid row and set isStop, so Update stops calling Fall
        // before the piece is placed and the next spawns.
        if (!ctrl.model.CanUse(transform))
        {
            if(PlayerPrefs.GetInt("PlayerIsMute") == 0)
            {
            }
            if (Data.Instance.D_ID == 1)
            {
                GameObject.Find("Main Camera").GetComponent<came_>().Shake();
            }
            tempPos.y += 1f;
            transform.position = tempPos;
            isStop = true;
            bool result = ctrl.model.PlaceShap(transform);
            if (result)
            {
                
            }
            gamemanager.FallDown();
            return;
        }
    }

    public void Stop()
    {
        isStop = true;
    }

    public void Resume()
    {
        isStop = false;
    }


    /// <summary>
    /// Sets the fall interval once per piece from Score. Below 8000, each full 1000 removes 0.1 s
    /// and adds 1 to Speed, so 2500 gives 0.8 s and Speed 3. From 8000 the interval is 0.2 s and
    /// Speed is Score / 1000 in integer division, so 12345 gives 12. At 99000 and up, isSpri is
    /// still false for each new piece, so each one takes the 99 branch and activates spri.
    /// </summary>
    private void SetSpeed()
    {
        if(Data.Instance.Score < 1000)
        {
            stepTime = 1f;
            Data.Instance.Speed = 1f;
        }
        else if (Data.Instance.Score >= 1000 && Data.Instance.Score < 2000)
        {
            stepTime = 0.9f;
            Data.Instance.Speed = 2f;
        }
        else if (Data.Instance.Score >= 2000 && Data.Instance.Score < 3000)
        {
            stepTime = 0.8f;
            Data.Instance.Speed = 3f;
        }
        else if (Data.Instance.Score >= 3000 && Data.Instance.Score < 4000)
        {
            stepTime = 0.7f;
            Data.Instance.Speed = 4f;
        }
        else if (Data.Instance.Score >= 4000 && Data.Instance.Score < 5000)
        {
            stepTime = 0.6f;
            Data.Instance.Speed = 5f;
        }
        else if (Data.Instance.Score >= 5000 && Data.Instance.Score < 6000)
        {
            stepTime = 0.5f;
            Data.Instance.Speed = 6f;
        }
        else if (Data.Instance.Score >= 6000 && Data.Instance.Score < 7000)
        {
            stepTime = 0.4f;
            Data.Instance.Speed = 7f;
        }
        else if (Data.Instance.Score >= 7000 && Data.Instance.Score < 8000)
        {
            stepTime = 0.3f;
            Data.Instance.Speed = 8f;
        }
        else if (Data.Instance.Score >= 99000 && !isSpri)
        {
            stepTime = 0.2f;
            Data.Instance.Speed = 99f;
            spri.SetActive(true);
            isSpri = true;
        }
        else
        {
            stepTime = 0.2f;
            Data.Instance.Speed = Data.Instance.Score / 1000;
        }
    }

    private void InputCtrl()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
        }
    }

    /// <summary>
    /// A 0.01 s interval makes the piece fall about once per frame until it lands. isSpeedUp makes
    /// later presses do nothing, and presses while paused are ignored.
    /// </summary>
    private void Move_Up()
    {
        if (!isSpeedUp && !gamemanager.IsPause)
        {
            stepTime = 0.01f;
            isSpeedUp = true;
        }
    }

    private void Move_Down()
    {
        if (!isSpeedUp && !gamemanager.IsPause)
        {
            stepTime /= 15;
            isSpeedUp = true;
        }
    }

    public void Move_Left()
    {
        if (!isStop)
        {
            Vector3 tempPos = transform.position;
            tempPos.x -= 1f;
            transform.position = tempPos;

            if (!ctrl.model.CanUse(transform))
            {
                tempPos.x += 1f;
                transform.position = tempPos;
            }
        }
    }

    public void Move_Right()
    {
        if (!isStop)
        {
            Vector3 tempPos = transform.position;
            tempPos.x += 1f;
            transform.position = tempPos;

            if (!ctrl.model.CanUse(transform))
            {
                tempPos.x -= 1f;
                transform.position = tempPos;
            }
        }
    }

    /// <summary>
    /// Turns the piece 90 degrees clockwise about the pivot in the screen plane, and turns it back
    /// when the result is not usable.
    /// </summary>
    private void Rotate()
    {
        if (!isStop)
        {
            transform.RotateAround(pivot.position, Vector3.forward, -90f);
            if (!ctrl.model.CanUse(transform))
            {
                transform.RotateAround(pivot.position, Vector3.forward, 90f);
            }
        }
    }
}
