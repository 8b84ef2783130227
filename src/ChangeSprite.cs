using UnityEngine;

public class ChangeSprite : MonoBehaviour {

	private int idioma;
	private Animator animator;

	// Use this for initialization
	void Start () {

		// idioma is read once here, so a language change needs a scene reload to show.
		animator = GetComponent <Animator>();
		idioma = PlayerPrefs.GetInt ("idioma");
	}
	
	// Update is called once per frame
	void Update () {
		if (idioma == 1) {
			animator.SetBool ("isBR",true);
		} else {
			animator.SetBool ("isBR",false);
		}
	
	}
}
