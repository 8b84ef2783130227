using UnityEngine;

public class Explosion : MonoBehaviour {

		
	// Use this for initialization
	void Start () {
		// Removes itself 0.6 seconds after spawning.
		Destroy(this.gameObject,0.6f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
