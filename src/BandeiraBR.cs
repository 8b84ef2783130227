using UnityEngine;

public class BandeiraBR : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Only dims here when idioma is 1; Update then resets the alpha every frame.
		int val = PlayerPrefs.GetInt ("idioma");
		if (val == 1) {
			GetComponent <SpriteRenderer>().color = new Color (1,1,1,0.5f);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Full opacity marks Portuguese (1) as selected; any other value shows half alpha.
		int val = PlayerPrefs.GetInt ("idioma");
		if (val == 1) {
			GetComponent <SpriteRenderer>().color = new Color (1,1,1,1f);
		} else {
			GetComponent <SpriteRenderer>().color = new Color (1,1,1,0.5f);
		}
	}
}
