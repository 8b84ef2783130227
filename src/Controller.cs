/*
 * Runs one penalty round: on start it reads the saved score and record into the HUD, then each
 * frame turns touches on the P1Control and P2Control colliders into IsKicked codes sent to the
 * ball, plus animator flags. BolaEvents, called from outside, sets status to 1 (miss) or 2 (goal).
 * Update then stops reading touches, shows the matching text once, and after two seconds saves the
 * score and loads the next scene. The status, interval, isText and currentScore fields carry this
 * state across frames.
 */
using UnityEngine;


public class Controller : MonoBehaviour {

	public float speed;
	private float interval = 0;
	
	public GameObject  p1;
	public GameObject  p2;
	public GameObject  bola;
	private int status;
	private bool golSoma;
	private bool isPaused;
	
	public GameObject kickButtonP1;
	public GameObject KickButtonP2;
	private bool isText;
	public GameObject golText;
	public GameObject errouText;
	protected Vector2 beginTouch;
	protected Vector2 endTouch;

	public GameObject scoreHUD;
	public GameObject recordeHUD;
	private int currentScore;
	private bool inThePause;
	private Animator p1Animator;
	private Animator p2Animator;
	public AudioClip kickSound;
	public AudioClip wallSound;
	public AudioClip defenseSound;
	private AudioSource source;
	private Vector2 explosionLocal;
	
	// Use this for initialization
	void Start () {
		
		// p1 and p2 must carry Animators; the touch handling and ChangeAnimation use these cached
		// references.
		p1Animator = p1.transform.GetComponent<Animator> ();
		p2Animator = p2.transform.GetComponent<Animator> ();
		source = GetComponent <AudioSource> ();

		// A saved score of 99 or more is reset and scene 8 is loaded, but the rest of Start still
		// runs with the score as read.
		currentScore = PlayerPrefs.GetInt ("score");
		if (currentScore >= 99) {
			PlayerPrefs.SetInt ("score",0);
			PlayerPrefs.Save ();
			Application.LoadLevel (8);
		}

		if (PlayerPrefs.GetInt ("idioma") == 1) {
			recordeHUD.guiText.text = "Seu Recorde: " + PlayerPrefs.GetInt ("recorde");
		} else {
			recordeHUD.guiText.text = "Your Record: " + PlayerPrefs.GetInt ("recorde");
		}
		// Pads to two digits: 7 shows as "07", 12 as "12".
		if (currentScore <= 9) {
			scoreHUD.guiText.text = "0" + currentScore.ToString ();
		} else {
			scoreHUD.guiText.text = currentScore.ToString ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Miss branch: isText makes the text spawn and the sound play only once. Once interval
		// reaches 2 seconds, the record is raised if beaten, the score goes back to 0, and scene 3
		// loads.
		if (status == 1) {
			if (!isText) {
				Vector2 posiText = new Vector2(0,-2);
				Instantiate(errouText,posiText,this.transform.rotation);
				source.PlayOneShot(defenseSound);
			}
			isText = true;
			interval += Time.deltaTime;
			if (interval >= 2) {
				int val = PlayerPrefs.GetInt ("recorde");
				if(currentScore > val){
					PlayerPrefs.SetInt ("recorde",currentScore);
					PlayerPrefs.Save ();
				}
				PlayerPrefs.SetInt ("score",0);
				PlayerPrefs.Save ();
				Application.LoadLevel (3);
			}
		}else if (status == 2) {
			// Goal branch: after 2 seconds it saves the score and picks the scene by range. 0 to 9
			// loads 2, 10 to 19 loads 10, and 20 or more loads 11. A score of 15, for example,
			// loads scene 10.
			if (!isText) {
				Vector2 posiText = new Vector2(0,-2);
				Instantiate(golText,posiText,this.transform.rotation);
				source.PlayOneShot(wallSound);
			}
			isText = true;
			interval += Time.deltaTime;
			if (interval >= 2)
			{
				PlayerPrefs.SetInt ("score",currentScore);
				PlayerPrefs.Save ();
				if(currentScore <= 9)
				{
					Application.LoadLevel (2);
				} else if (currentScore >= 10 && currentScore <= 19) {
					Application.LoadLevel (10);
				}else {
					Application.LoadLevel (11);
				}

			}
		} else {
			// Touches are read only while no miss or goal is pending. A zero-direction raycast at
			// the finger's world point returns the collider under it.
			for (var i = 0; i < Input.touchCount; ++i) {
				
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch(i).position), Vector2.zero);
					// deltaPosition is the finger's movement since the last frame, not its
					// position.
					beginTouch = Input.GetTouch(i).deltaPosition;
					if (hit) {
						if(hit.transform.gameObject.name == "P1Control"){
							Debug.Log(hit.transform.gameObject.name);
							bola.SendMessage("IsKicked",1);
							p1Animator.SetBool ("isKick",true);
						
						}
						if(hit.transform.gameObject.name == "P2Control"){
							Debug.Log(hit.transform.gameObject.name);
							bola.SendMessage("IsKicked",2);
							p2Animator.SetBool ("isKick",true);
						}
					}
				} else if(Input.GetTouch(i).phase == TouchPhase.Moved) {
					RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch(i).position), Vector2.zero);
					endTouch = Input.GetTouch(i).deltaPosition;
					// Compares the y-deltas of the Moved frame and the Began frame. Moved 3
					// against Began 0 gives 3 > 1.1, which sends a shot (4 for P1, 5 for P2) and
					// swaps isKick for isShoot.
					if (hit && ((endTouch.y - beginTouch.y) > 1.1)) {
						if(hit.transform.gameObject.name == "P1Control"){
							Debug.Log(beginTouch.y - endTouch.y);
							bola.SendMessage("IsKicked",4);
							p1Animator.SetBool ("isKick",false);
							p1Animator.SetBool ("isShoot",true);
						}
						if(hit.transform.gameObject.name == "P2Control"){
							Debug.Log(beginTouch.y - endTouch.y);
							bola.SendMessage("IsKicked",5);
							p2Animator.SetBool ("isKick",false);
							p2Animator.SetBool ("isShoot",true);
						}
					}
				} else if(Input.GetTouch(i).phase == TouchPhase.Ended) {
					// Ended and Canceled both send code 3 for either player and clear both kick
					// flags.
					RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch(i).position), Vector2.zero);
					if (hit) {
						if(hit.transform.gameObject.name == "P1Control"){
							bola.SendMessage("IsKicked",3);
							p1Animator.SetBool ("isKick",false);
							p1Animator.SetBool ("isShoot",false);
						}
						if(hit.transform.gameObject.name == "P2Control"){
							bola.SendMessage("IsKicked",3);
							p2Animator.SetBool ("isKick",false);
							p2Animator.SetBool ("isShoot",false);
						}
					}
				} else if(Input.GetTouch(i).phase == TouchPhase.Canceled) {
					RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch(i).position), Vector2.zero);
					if (hit) {
						if(hit.transform.gameObject.name == "P1Control"){
							bola.SendMessage("IsKicked",3);
							p1Animator.SetBool ("isKick",false);
							p1Animator.SetBool ("isShoot",false);
						}
						if(hit.transform.gameObject.name == "P2Control"){
							bola.SendMessage("IsKicked",3);
							p2Animator.SetBool ("isKick",false);
							p2Animator.SetBool ("isShoot",false);
						}
					}
				}
			}	
		}


	}
	
	void OnCollisionEnter2D(Collision2D coll){
		
	}
	
	
	void OnCollisionExit2D(Collision2D coll){
		
	}

	void OnTriggerEnter2D(Collider2D coll){
		
	}

	void OnTriggerExit2D(Collider2D coll){

	}
	
	void OnTriggerStay2D(Collider2D coll){
		
	}

	/// <summary>
	/// golSoma is set after the first increment and never cleared here, so later calls in the same
	/// scene leave the score unchanged.
	/// </summary>
	public void ManageScore(){		
		if (!golSoma) {
			currentScore++;
			if (currentScore <= 9) {
				scoreHUD.guiText.text = "0" + currentScore.ToString ();
			} else {
				scoreHUD.guiText.text = currentScore.ToString ();
			}
			golSoma = true;
		}		
	}
	
	public void ManageLevel(){
		
	}
	
	public void GameOver(){
		
	}
	
	public void SaveScore(int cs){
	
	}
	
	public int LoadScore(){
		// Reads the balas key; PlayerPrefs returns 0 when it is absent.
		return PlayerPrefs.GetInt ("balas");
	}
	
	public void NextLevel(){
		
	}

	/// <summary>
	/// Every handled case clears kick and shoot on both players. Case 2 adds isWin and case 3 adds
	/// isLose; other values change nothing.
	/// </summary>
	public void ChangeAnimation(int a){

		if(a == 1){
			p1Animator.SetBool ("isKick",false);
			p1Animator.SetBool ("isShoot",false);
			p2Animator.SetBool ("isKick",false);
			p2Animator.SetBool ("isShoot",false);
		}

		if(a == 2){
			p1Animator.SetBool ("isKick",false);
			p1Animator.SetBool ("isShoot",false);
			p2Animator.SetBool ("isKick",false);
			p2Animator.SetBool ("isShoot",false);
			p1Animator.SetBool ("isWin",true);
			p2Animator.SetBool ("isWin",true);
		}

		if(a == 3){
			p1Animator.SetBool ("isKick",false);
			p1Animator.SetBool ("isShoot",false);
			p2Animator.SetBool ("isKick",false);
			p2Animator.SetBool ("isShoot",false);
			p1Animator.SetBool ("isLose",true);
			p2Animator.SetBool ("isLose",true);
		}


	}

	/// <summary>
	/// Other values are ignored. The new status takes effect in the next Update.
	/// </summary>
	public void BolaEvents(int a){
		if (a == 1) {
			status = 1;
		}
		if(a == 2) {
			status =2;
			ManageScore ();
		}
	}	
}
