using UnityEngine;
using UnityEngine.SceneManagement;

public class Log : MonoBehaviour {

    public GameObject BG;
    private float time_ = 1.5f;
	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {
        // This scene shows for 1.5 s of game time, then build index 1 loads.
        time_ -= Time.deltaTime;
        if (time_ <= 0f)
        {
            SceneManager.LoadScene(1);
        }
	}
}
