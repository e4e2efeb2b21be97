using UnityEngine;

public class StartAudio : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Plays the attached source only if PlayerIsMute is 0 at start.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
	
}
