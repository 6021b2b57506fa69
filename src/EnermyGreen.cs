/*
 * An enemy that walks left once its x is less than 5 units past the camera's. A player attack
 * kills it: it loses its physics, plays its death, ends the player through setDie2 and is
 * destroyed one second later.
 */
using UnityEngine;

public class EnermyGreen : MonoBehaviour {
	private GameObject player;
	private Animator ani;
	private bool die;
	void Awake(){
		ani = GetComponent<Animator>();
	}
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
	if( transform.position.x - Camera.main.transform.position.x <5f && !die){
		rigidbody2D.velocity = new Vector2(-1,0);
	}
	}

	void OnTriggerEnter2D(Collider2D collider){
		if (collider.gameObject.tag=="playerattack"){
			setdie();
		}
	}

	public void setdie(){
		// Removing the collider and body stops any further hits during the one-second delay, and
		// die stops Update from setting velocity.
		Destroy(GetComponent<BoxCollider2D>());
		Destroy(GetComponent<Rigidbody2D>());
		ani.SetBool("die",true);
		die = true;
		AudioContainer.current.play(Random.Range(2,7));
		player.GetComponent<Player>().setDie2();
		Destroy(gameObject,1f);
	}
}
