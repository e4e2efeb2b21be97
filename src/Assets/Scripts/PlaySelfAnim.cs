/*
 * Plays the legacy Animation on the same object once when the component starts.
 */
using UnityEngine;

public class PlaySelfAnim : MonoBehaviour {
	void Start () {
        GetComponent<Animation>().Play();
	}
	
}
