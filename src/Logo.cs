using UnityEngine;

public class Logo : MonoBehaviour {
		private float interval;
	
	// Use this for initialization
	void Start () {
		// Any stored language other than 1 or 2, including a first run's 0, is set to Portuguese.
		int idioma = PlayerPrefs.GetInt ("idioma");
				if (idioma == 1 || idioma == 2) {
		
				}else{
			PlayerPrefs.SetInt ("idioma",1);
			PlayerPrefs.Save ();
		}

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
