using UnityEngine;

public class BandeiraUK : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Only dims here when idioma is 2; Update then resets the alpha every frame.
		int val = PlayerPrefs.GetInt ("idioma");
		if (val == 2) {
			GetComponent <SpriteRenderer>().color = new Color (1,1,1,0.5f);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		int val = PlayerPrefs.GetInt ("idioma");
		// Full opacity marks English (2) as selected; any other value shows half alpha.
		if (val == 2) {
			GetComponent <SpriteRenderer>().color = new Color (1,1,1,1f);
		} else {
			GetComponent <SpriteRenderer>().color = new Color (1,1,1,0.5f);
		}
	}
}
