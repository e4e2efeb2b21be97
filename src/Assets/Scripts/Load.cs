/*
 * Fills the slider by 50 per frame up to 100, loading the "choose" scene on the second frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Load : MonoBehaviour
{
    public Slider sli;

	void Start () {
        sli.maxValue = 100f;
	}
	
	void Update () { 
        sli.value += 50f;
        if(sli.value >= 100f)
        {
            SceneManager.LoadScene("choose");
        }
	}
}
