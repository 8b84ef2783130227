/*
 * Loads a scene chosen by the inspector-set action number when this object's collider is clicked,
 * or quits the application.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public int action = 0;
	private float interval = 0;
	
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
	
	void OnMouseDown () {
		if (action == 1) {
			Application.LoadLevel(7);
		} else if (action == 2) {
			Application.LoadLevel(4);
		} else if (action == 3) {
			Application.LoadLevel(5);
		} else if (action == 5) {
			Application.LoadLevel(6);
		} else if (action == 6) {
			Application.LoadLevel(9);
		} else {
			Application.Quit();
		}
		
	}
}
