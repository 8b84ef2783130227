using UnityEngine;

public class Bola : MonoBehaviour {

	public float speed;
	public float alcance;
	public GameObject controller;
	public GameObject goleiro;
	public GameObject explosion;
	private int jogador;
	private bool chutada;
	private bool fim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (chutada && !fim) {
			transform.Translate (Vector2.up * speed * Time.deltaTime);
			// At the keeper's line the round ends once: within his reach a save, else a goal.
			if (transform.position.y >= goleiro.transform.position.y) {
				fim = true;
				float distancia = transform.position.x - goleiro.transform.position.x;
				if (distancia <= alcance && distancia >= -alcance) {
					goleiro.SendMessage ("ChangeAnimation", 1);
					controller.SendMessage ("ChangeAnimation", 3);
					controller.SendMessage ("BolaEvents", 1);
				} else {
					Instantiate (explosion, transform.position, transform.rotation);
					goleiro.SendMessage ("ChangeAnimation", 0);
					controller.SendMessage ("ChangeAnimation", 2);
					controller.SendMessage ("BolaEvents", 2);
				}
			}
		}
	}

	/// <summary>
	/// Sent by Controller: 1 and 2, that player holds the ball; 3, nobody does; 4 and 5 shoot,
	/// only when the same player holds it.
	/// </summary>
	void IsKicked (int a) {
		if (a == 1 || a == 2) {
			jogador = a;
		} else if (a == 3) {
			jogador = 0;
		} else if ((a == 4 || a == 5) && jogador == a - 3) {
			chutada = true;
		}
	}
}
