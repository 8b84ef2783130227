/*
 * Moves the goalkeeper sideways between the traveE and traveD posts, with speed and re-decision
 * time set from the saved score at start. Each tempo seconds it picks a random direction.
 * ChangeAnimation stops the movement and leaves a win or lose animation set.
 */
using UnityEngine;

public class Goleiro : MonoBehaviour {

	public float speed;
	public float tempo;
	public bool direction = false;
	private int lado;
	private Animator animator;
	
	private float interval;
	public GameObject traveE;
	public GameObject traveD;
	protected bool end;
	protected int ani;
	// Use this for initialization
	void Start () {

		animator = gameObject.transform.GetComponent<Animator> ();
		animator.SetBool ("isGoleiro2", false);
		animator.SetBool ("isGoleiro3", false);
		int val = PlayerPrefs.GetInt ("score");

		// The checks cascade. A score of 25 passes the first two, giving isGoleiro3, speed 12 and
		// tempo 0.7. Scores of 9 or less keep the inspector values.
		if (val > 9) {
						animator.SetBool ("isGoleiro2", true);
						speed = 8;
						tempo = 1;
				}
		if (val > 19) {
						animator.SetBool ("isGoleiro2", false);
						animator.SetBool ("isGoleiro3", true);
						speed = 12;
						tempo = 0.7f;

				}
		if (val > 30) {
						animator.SetBool ("isGoleiro3", true);
						speed = 18;
						tempo = 0.5f;

				}

	}
	
	// Update is called once per frame
	void Update () {
		if (!end) {		
						ChangeDirection ();
			
						interval += Time.deltaTime;
						if (interval >= tempo) {
								Debug.Log (interval);
								Debug.Log (interval);
								// The upper bound is exclusive, so lado is 1 or 2, an even chance
								// each way.
								lado = Random.Range (1, 3);	
				
								if (lado == 1) {
										direction = false;
								} else {
										direction = true;
								}
								interval = 0;
						}
						if (direction) {
								// Rotating 180 degrees about y flips the sprite, and the
								// local-space Translate below then moves it left.
								transform.eulerAngles = new Vector2 (0, 0);		
						} else {
								transform.eulerAngles = new Vector2 (0, 180);
						}
						transform.Translate (Vector2.right * speed * Time.deltaTime);
				} else {
						if(ani == 1){
							animator.SetBool("isWin",true);
						} else {
							animator.SetBool("isLose",true);
						}
				
				}
	}

	/// <summary>
	/// Turning inward at either post (right at traveE, left at traveD) and resetting interval keeps the keeper between them.
	/// </summary>
	void ChangeDirection () {
		if (transform.position.x <= traveE.transform.position.x) {
			direction = true;
			interval = 0;
		}  
		if (transform.position.x >= traveD.transform.position.x) {
			direction = false;
			interval = 0;
		}  
		
	}

	/// <summary>
	/// Once end is set, Update stops moving the keeper and keeps reasserting the chosen win or lose
	/// flag each frame.
	/// </summary>
	void ChangeAnimation(int a){
		if (a == 1) {
			animator.SetBool ("isWin", true);
			ani = 1;
		} else {
			animator.SetBool ("isLose", true);
			ani = 0;
		}
				end = true;
	}

	}
