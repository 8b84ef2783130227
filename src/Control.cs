using UnityEngine;

/// <summary>
/// Holds a ball and player reference but does nothing on tap; touch handling lives in Controller.
/// </summary>
public class Control : MonoBehaviour {
	public GameObject bola;
	public int player = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown () {
	
	}
}
