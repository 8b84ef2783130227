using UnityEngine;

public class LoadingMenu : MonoBehaviour {

	private float interval;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Returns to scene 1 after 2 seconds.
		interval += Time.deltaTime;

		if (interval >= 2) {
			Application.LoadLevel (1);
		}


	}
}
