using UnityEngine;
/*
 * 音频管理类
 */
public class AudioManager : MonoBehaviour
{

	//游戏开始默认音乐
	public AudioSource start;
	
	//失败音乐
	public AudioSource die ;
	
	//推动音乐
	public AudioSource push ;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Plays whatever clip is assigned to start, without checking the mute setting.
    /// </summary>
    public void start_P()
    {
        start.Play();
    }
    public void die_P()
    {
        die.Play();
    }
    public void push_P()
    {
        push.Play();
    }

}
