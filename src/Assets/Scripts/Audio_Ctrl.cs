/*
 * Plays game sound effects through the one AudioSource on this object by swapping its clip before
 * each Play, so a new effect cuts off the previous one. The PlayerPrefs key "PlayerIsMute" (0 =
 * sound on) gates most effects. While Data.Instance.spri is true, push, clear and single-step-down
 * sounds are also suppressed. The mute label is refreshed every frame so it follows the stored
 * preference.
 */
using UnityEngine;
using UnityEngine.UI;
public class Audio_Ctrl : MonoBehaviour {
    public bool isMute;
    public AudioClip start;
    public AudioClip push;
    public AudioClip over;
    public AudioClip spr;
    public AudioClip clear;
    public AudioClip downonce;
    public Text text_;
	// Use this for initialization
	void Start () {
        MuteText();
    }
	
	// Update is called once per frame
	void Update () {

        // Re-reading the preference each frame lets the label follow changes made by other scripts
        // that also write "PlayerIsMute".
        MuteText();
    }
   public void start_()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so sound starts enabled on
        // a fresh install.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().clip = start;
            GetComponent<AudioSource>().Play();
        }
          
    }
    public void push_()
    {
        // Skipped while Data.Instance.spri is true, as are clear_ and down_once.
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0 && Data.Instance.spri == false)
        {
            GetComponent<AudioSource>().clip = push;
            GetComponent<AudioSource>().Play();
        }
    }
    public void over_()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().clip = over;
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Ignores the mute preference and switches the shared AudioSource to looping before playing
    /// the spr clip.
    /// </summary>
    public void spr_()
    {
        
            GetComponent<AudioSource>().clip = spr;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();

        
    }
    public void clear_()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0 && Data.Instance.spri == false)
        {
            GetComponent<AudioSource>().clip = clear;
            GetComponent<AudioSource>().Play();
        }
    }
    public void down_once()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0 && Data.Instance.spri == false)
        {
            GetComponent<AudioSource>().clip = downonce;
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Toggles the stored mute flag and the AudioSource mute. While Data.Instance.spri is true,
    /// muting is refused but unmuting still works.
    /// </summary>
    public void SetMute()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            if (Data.Instance.spri == false)
            { PlayerPrefs.SetInt("PlayerIsMute", 1);
                GetComponent<AudioSource>().mute = true;
            }

        }
        else
        {
            PlayerPrefs.SetInt("PlayerIsMute", 0);
            GetComponent<AudioSource>().mute = false;
        }
    }
    /// <summary>
    /// Same toggle as SetMute, but it does not check Data.Instance.spri.
    /// </summary>
    public void SetMute2()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            PlayerPrefs.SetInt("PlayerIsMute", 1);
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            PlayerPrefs.SetInt("PlayerIsMute", 0);
            GetComponent<AudioSource>().mute = false;
        }
    }
    /// <summary>
    /// Plays the push clip, checking only the mute flag and not Data.Instance.spri.
    /// </summary>
    public void push_2()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            GetComponent<AudioSource>().clip = push;
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Shows "静音" while sound is on and "声音" while muted, so the label names the action the toggle
    /// would take.
    /// </summary>
    public void MuteText()
    {
        if (PlayerPrefs.GetInt("PlayerIsMute") == 0)
        {
            text_.text = "静音";
        }
        else
        {
            text_.text = "声音";

        }
    }

}
