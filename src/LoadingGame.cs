using UnityEngine;

public class LoadingGame : MonoBehaviour {
		private float interval;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
				// Clears the score every frame while waiting 2 seconds before loading scene 2.
				PlayerPrefs.SetInt ("score", 0);
				PlayerPrefs.Save ();
				interval += Time.deltaTime;
				if (interval >= 2) {
						Application.LoadLevel (2);
				}
	}
}
