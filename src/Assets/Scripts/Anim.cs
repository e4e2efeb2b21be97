/*
 * Plays a timed intro sequence. Start launches ten legacy Animation components through surprise.
 * Update then fades images in stages off one shared timer: the man image after 0.8 s, the woman at
 * 3 s, the ring at 7 s, the heart object appears at 8.5 s, and the title at 10 s. The four star
 * images fade out from the first 0.8 s onward.
 */
using UnityEngine;
using UnityEngine.UI;
public class Anim : MonoBehaviour {
    float time = 0;
    int manAlpha;
    public Animation star1;
    public Animation star2;
    public Animation star3;
    public Animation star4;
    public Animation tiao1;
    public Animation tiao2;
    public Animation tiao3;
    public Animation tiao4;
    public Image man;
    public Image woman;
    public Animation man_a;
    public Animation woman_a;
    public Image ring;
    public GameObject hart;
    public Image title;
    public Image star_1;
    public Image star_2;
    public Image star_3;
    public Image star_4;
    /// <summary>
    /// Counts heart activations, so the heart object is enabled and its Animation started only on
    /// the first frame past 8.5 s.
    /// </summary>
    int heartPlays;

    int titleAlpha;
    /// <summary>
    /// Starting alpha for the four star images; it drops by one per frame after 0.8 s, so the stars
    /// reach 0 after 251 frames.
    /// </summary>
    int starAlpha = 251;
    int ringAlpha;
    int womanAlpha;
    // Use this for initialization
    void Start () {

        surprise();
    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
      
        // Each alpha moves one step per frame rather than per second, so fade length depends on
        // frame rate. At 60 fps a full 0-to-255 fade takes about 4.25 s.
        if (time > 0.8f)
        {
            // manAlpha is raised before the range check, so the last alpha written is 254. The
            // counter keeps growing afterwards with no visible effect.
            manAlpha++;
            if (manAlpha < 255)
            {
                man.color = new Color32(255, 255, 255, (byte)manAlpha);
            }
            if (time >= 3)
            {
                if (womanAlpha < 255)
                {
                    womanAlpha++;
                    woman.color = new Color32(255, 255, 255, (byte)womanAlpha);
                }
            }
            if (time >= 7)
            {
                if (ringAlpha < 255)
                {
                    ringAlpha++;
                    ring.color = new Color32(255, 255, 255, (byte)ringAlpha);
                }
            }

            if (time > 8.5f)
            {
                if (heartPlays == 0)
                {
                    heartPlays++;
                    hart.SetActive(true);
                    hart.GetComponent<Animation>().Play();
                }
            }
            
            if (time > 10)
            { if (titleAlpha < 255)
                {
                    titleAlpha++;
                    title.color = new Color32(255, 255, 255, (byte)titleAlpha);
                }
            }
            // The star fade-out shares the 0.8 s gate with the man fade-in, so both run on the
            // same frames.
            if (starAlpha > 0)
            {
                starAlpha--;
                star_1.color = new Color32(255, 255, 255, (byte)starAlpha);
                    star_2.color = new Color32(255, 255, 255, (byte)starAlpha);
                    star_3.color = new Color32(255, 255, 255, (byte)starAlpha);
                    star_4.color = new Color32(255, 255, 255, (byte)starAlpha);
            }
        }
    }
    /// <summary>
    /// Starts all ten legacy Animation components in the same frame. Start calls it once.
    /// </summary>
    public void surprise()
    {

     star1.Play();
     star2.Play();
     star3.Play();
     star4.Play();
     tiao1.Play();
     tiao2.Play();
     tiao3.Play();
     tiao4.Play();
        man_a.Play();
     woman_a.Play();
}
}
