using UnityEngine;

public class ButtonIdioma : MonoBehaviour {
		public int action = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter(){
		
	}
	
	void OnMouseExit(){
		
	}
	
	/// <summary>
	/// action 1 stores Portuguese (1); every other value stores English (2). Saved at once so flag
	/// sprites pick it up next frame.
	/// </summary>
	void OnMouseDown () {
		audio.Play();
		if (action == 1) {
			PlayerPrefs.SetInt ("idioma", 1);
			PlayerPrefs.Save (); 
		} else {
			PlayerPrefs.SetInt ("idioma", 2);
			PlayerPrefs.Save (); 
		}

		
	}
}
