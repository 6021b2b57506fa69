/*
 * The runner, reached through the static current. It moves right at a fixed speed, resets its
 * jumps on landing and allows up to two jumps before landing again. Jump and Attack act only while
 * the manager is playing. Tagged hits end the run through setDie, which calls gameOver at once, or
 * setDie2, which calls it one second later. Both return early once play has stopped.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static Player current;
	public Transform bellow;
	private bool isground;
	public bool canJump;
	/// <summary>
	/// This counts the jumps used since the last landing.
	/// </summary>
	public int nJump;
	private Animator ani;
	private bool die;
	private AudioSource audio;
	/// <summary>
	/// The run speed is set back on every grounded frame, so the horizontal speed returns to 3
	/// after each landing.
	/// </summary>
	private Vector2 velocity = new Vector2(3,0);

	void Awake(){

		if (current == null)
            current = this;
        else
            Destroy(gameObject);
		ani = GetComponent<Animator>();
		audio = GetComponent<AudioSource>();
	}
	// Use this for initialization
	void Start () {
		
		rigidbody2D.velocity = velocity;
	}

	
	
    // Update is called once per frame
	void Update () {
		if (!die){
			// The player is grounded when a line from it to the bellow point hits anything on the
			// ground layer.
			isground = Physics2D.Linecast(transform.position,bellow.position,1 << LayerMask.NameToLayer("ground"));

			// The velocity check stops the first rising frames of a jump, while the line still
			// touches ground, from resetting nJump.
			if (isground && rigidbody2D.velocity.y <= 0){
					nJump = 0;
					canJump = true;
					
					ani.SetBool("isrun",true);
					audio.enabled = true;
					rigidbody2D.velocity = velocity;
			}else{
				if (nJump >= 2){
					canJump = false;

				}else{
					// The run animation stops only when the player falls without having jumped.
					if (rigidbody2D.velocity.y < -1f && nJump ==0){
						ani.SetBool("isrun",false);
					}
				}
				
			}
		}
	}

	public void Jump(){		
		if (canJump && nJump < 2 && !die && MNG.current.isPlay()){	
			AudioContainer.current.play(1);	
			audio.enabled = false;
			nJump++;

			// Vertical speed is set to 1 before the force, so a jump's height does not depend on
			// the fall speed. The sideways push grows with nJump: 30 on the first jump and 60 on
			// the second.
			rigidbody2D.velocity = new Vector2(3f,1);
			rigidbody2D.AddForce(Vector2.up * 500f + Vector2.right*nJump*30);
			ani.SetBool("isrun",false);
			ani.Play("ninjascroll",-1,0);
		}
	}
	
	public void Attack(){
		// Attacks work only while no jump is in use.
		if (ani != null && MNG.current.isPlay() && nJump == 0){
			ani.SetTrigger("attack");
			AudioContainer.current.play(0);
		}
	}

	public void setDie(){
		// Once game over has begun, a later hit or fall does not die again.
		if (!MNG.current.isPlay())
			return;
		
		die = true;
		rigidbody2D.velocity = Vector2.zero;
		ani.SetBool("die",true);
		AudioContainer.current.play(7);
		audio.enabled = false;
		MNG.current.gameOver();
	}
	public void setDie2(){
		// Once game over has begun, a later hit or fall does not die again.
		if (!MNG.current.isPlay())
			return;
		
		die = true;
		rigidbody2D.velocity = Vector2.zero;
		ani.SetBool("die2",true);
		AudioContainer.current.play(7);
		audio.enabled = false;
		Invoke("gameover",1f);
	}
	public void gameover(){
		MNG.current.gameOver();
	}
	public bool isDie(){
		return die;
	}

	void OnTriggerEnter2D(Collider2D collider){
		if (collider.gameObject.tag == "kiem"){
			setDie();
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "enermygreen"){
			setDie();
			collision.gameObject.GetComponent<EnermyGreen>().setdie();
		}else if(collision.gameObject.tag == "bottom"){
			setDie();
		}else if(collision.gameObject.tag == "boder"){
			// Hitting the border stops Update's control and shakes the camera.
			die = true;
			ani.SetBool("die",true);
			MNG.current.shack();
		}
	}
}
