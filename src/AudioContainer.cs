using UnityEngine;

/// <summary>
/// Plays the game's clips once: 0 attack, 1 jump, 2 to 6 enemy deaths, 7 hero death, 8 button, 9 shake.
/// </summary>
public class AudioContainer : MonoBehaviour {
	public static AudioContainer current;
	public AudioClip[] clips;
	private AudioSource source;

	void Awake(){
		if (current == null)
			current = this;
		else
			Destroy(gameObject);
		source = GetComponent<AudioSource>();
	}

	public void play(int i){
		source.PlayOneShot(clips[i]);
	}

	public void playbutton(){
		play(8);
	}
}
