/*
 * Shakes the camera by playing the legacy Animation on the same object whenever Shake is called.
 */
using UnityEngine;

public class came_ : MonoBehaviour {

    public float shakeLevel = 2;
    public float setShakeTime = 0.15f;
    public float shakeFps = 45;
    float fps, shakeTime, frameTime;
    Camera     selfCamera;

    float shakeDelta = 0.005f;
    // Use this for initialization
    void Awake()
    {

       
    }
    void Start () {
		
	}
	public void Shake()
    {
        GetComponent<Animation>().Play();
    }
	
}
