/*
 * An enemy that attacks when the player is just in front of it. Once the player has passed it, it
 * fires a second attack and moves toward the player at 10 units per second. A player attack scores
 * and kills it, and falling below y -10 removes it.
 */
using UnityEngine;

public class EnermyRed : MonoBehaviour {
	private Transform player;
	private Animator ani;
	private bool die;
	private GameObject playerob;
	public BoxCollider2D box;
	void Awake(){
		ani = GetComponent<Animator>();
	}
	// Use this for initialization
	void Start () {
		playerob = GameObject.FindGameObjectWithTag("Player");
		player = playerob.transform;
		// The two box colliders ignore each other, so the enemy and the player never push against
		// each other.
		Physics2D.IgnoreCollision(playerob.GetComponent<BoxCollider2D>(),GetComponent<BoxCollider2D>());
	}
	
	// Update is called once per frame
	void Update () {
		if (!Player.current.isDie() && !die){
			if (transform.position.x > player.position.x){
				// attack1 fires when the enemy is less than 1 unit ahead and the player is less
				// than 1 unit above it; any height below also passes.
				if (transform.position.x - player.position.x < 1f){
					if (player.position.y - transform.position.y < 1f){
						ani.SetTrigger("attack1");
					}
				}
			}else{
				Debug.Log("orgi2");
				ani.SetTrigger("attack2");
				transform.position = Vector3.MoveTowards(transform.position,player.position,10 * Time.deltaTime);
			}
		}
	if (transform.position.y <-10){
		Destroy(gameObject);
	}
	}

	void OnTriggerEnter2D(Collider2D collider){
		// The die check keeps a second hit during the one-second delay from scoring again.
		if (collider.gameObject.tag=="playerattack" && MNG.current.isPlay() && !die){
			MNG.current.addsScore();
			Destroy(GetComponent<BoxCollider2D>());
			Destroy(GetComponent<Rigidbody2D>());
			ani.SetBool("die",true);
			die = true;
			box.enabled = false;
			AudioContainer.current.play(Random.Range(2,7));
			Destroy(gameObject,1f);
		}
	}
}
