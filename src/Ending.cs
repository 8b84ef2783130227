using UnityEngine;

public class Ending : MonoBehaviour {
	private float interval;

	// Use this for initialization
	void Start () {
		// Final scene clears the score, then returns to scene 1 after 5 seconds.
		PlayerPrefs.SetInt ("score", 0);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	void Update () {
		interval += Time.deltaTime;
				if (interval >= 5) {
						Application.LoadLevel (1);
				}
	}
}
