/*
 * A menu singleton that plays its MoveIn entrance on start. It then reveals stars one at a time,
 * the first after one second and each next one half a second later, up to nstar.
 */
using UnityEngine;

public class menuBase : MonoBehaviour {
	public GameObject[] star;
	public Sprite[] sprite;
	public SpriteRenderer render;
	private MoveIn move;
	private int nstar,currentStar;
	public GameObject bg;
	public static menuBase current;

	// Use this for initialization
	void Start () {
		move = GetComponent<MoveIn>();
		if (current == null)
			current = this;
		else
			Destroy(gameObject);

		getMenu();
	}
	
	public void getMenu () {
		bg.SetActive(true);
		// Calling this again restarts the count, but stars that are already shown stay active.
		currentStar = 0;
		nstar =3;
		move.StartAnimationIn();
		if (nstar == 0){
			render.sprite = sprite[0];
		}
		Invoke("showStar",1f);
	}

	public void showStar(){
		if (currentStar < nstar){
			star[currentStar].SetActive(true);
			currentStar++;
			// Each call schedules the next until currentStar reaches nstar, so star must have at
			// least nstar entries.
			Invoke("showStar",0.5f);
		}
	}

	public void animationIn(){
		move.StartAnimationIn();
	}

	public void animationOut(){
		move.StartAnimationOut();
	}
}
