using UnityEngine;
using UnityEngine.UI;
public class Anim : MonoBehaviour {
    float time = 0;
    int A;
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
    int B;

    int C;
    int D = 251;
    int E;
    int F;
    // Use this for initialization
    void Start () {

        surprise();
    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
      
        if (time > 0.8f)
        {
            A++;
            if (A < 255)
            {
                man.color = new Color32(255, 255, 255, (byte)A);
            }
            if (time >= 3)
            {
                if (F < 255)
                {
                    F++;
                    woman.color = new Color32(255, 255, 255, (byte)F);
                }
            }
            if (time >= 7)
            {
                if (E < 255)
                {
                    E++;
                    ring.color = new Color32(255, 255, 255, (byte)E);
                }
            }

            if (time > 8.5f)
            {
                if (B == 0)
                {
                    B++;
                    hart.SetActive(true);
                    hart.GetComponent<Animation>().Play();
                }
            }
            
            if (time > 10)
            { if (C < 255)
                {
                    C++;
                    title.color = new Color32(255, 255, 255, (byte)C);
                }
            }
            if (D > 0)
            {
                D--;
                star_1.color = new Color32(255, 255, 255, (byte)D);
                    star_2.color = new Color32(255, 255, 255, (byte)D);
                    star_3.color = new Color32(255, 255, 255, (byte)D);
                    star_4.color = new Color32(255, 255, 255, (byte)D);
            }
        }
    }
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
