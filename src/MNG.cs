/*
 * The scene's game manager, reached through the static current. Enemies add to the score, and the
 * player calls gameOver to end the run. After a short delay the score is merged into a saved top
 * three, the game-over menu is shown and time stops. Pause and resume toggle the state, the music
 * volume and the time scale. Retry and home reload scenes, and other members shake the camera or
 * open share pages.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public class MNG : MonoBehaviour {
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	public static MNG current;
	private long score;
	public UILabel scorelabel;
	public UILabel top1label,top2label,top3label;
	public UILabel gover_scorelabel;
	public GameObject menuGameOver,menuPause,featuremenu;
	private float timecounter;
	public AudioSource player;
	/// <summary>
	/// 0 means playing, 1 game over and 2 paused; isPlay is true only at 0.
	/// </summary>
	private int state;
	// Use this for initialization
	void Start () {
		score = 0;
		state = 0;
		timecounter = 0;
		// Pause and game over set the time scale to 0, and it carries across scene loads, so a
		// reloaded scene resets it here.
		Time.timeScale = 1f;
		if (current == null)
			current = this;
		else
			Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void addsScore(){
		score++;
		if (scorelabel != null){
			scorelabel.text = "" + score;
		}
	}

	public void gameOver(){
		// Only the first call while playing counts; a paused or ended game ignores it.
		if (state == 0){
			state = 1;
			gover_scorelabel.text = ""+score+"M";
			Invoke("showGover",0.1f);
		}
	}
	private void showGover(){
		Admob.hideBanner();
		string t1 = PlayerPrefs.GetString("top1","0");
		string t2 = PlayerPrefs.GetString("top2","0");
		string t3 = PlayerPrefs.GetString("top3","0");
		// The array holds the three saved bests plus this score. It is sorted high to low and the
		// first three are saved. For example, bests 50, 30 and 10 with a score of 40 become 50, 40
		// and 30.
		long[] toparr = new long[4];
		// Unset keys default to "0", so a first game compares against zeros.
		toparr[0] = long.Parse(t1);
		toparr[1] = long.Parse(t2);
		toparr[2] = long.Parse(t3);
		toparr[3] = score;
		for (int i =0;i < toparr.Length -1;i++){
			for (int j = i;j < toparr.Length;j++){
				if (toparr[i] < toparr[j]){
					long x = toparr[i];
					toparr[i] = toparr[j];
					toparr[j] = x;
				}
			}
		}
		PlayerPrefs.SetString("top1",""+toparr[0]);
		PlayerPrefs.SetString("top2",""+toparr[1]);
		PlayerPrefs.SetString("top3",""+toparr[2]);
		top1label.text = "1: "+toparr[0]+"M";
		top2label.text = "2: "+toparr[1]+"M";
		top3label.text = "3: "+toparr[2]+"M";
		//show gameover panel
		menuGameOver.SetActive(true);
		// Time stays frozen until resume, home or the Start of a reloaded scene sets it back.
		Time.timeScale = 0;

		if (Admob.isShowInterstitialDie()){
			Admob.showInterDie();
			PlayerPrefs.SetString("LastTime",DateTime.Now.Ticks.ToString());
		}
	}
	//retry the game
	public void retry(){
		AudioContainer.current.playbutton();
		Application.LoadLevel("gameplay");
		Admob.showBanner();
	}

	public void pauseGame(){
		if (state == 0){
			// Only the assigned music source is muted, and resume always sets its volume back to
			// 1.
			player.volume = 0;
			state = 2;
			Time.timeScale = 0;
			menuPause.SetActive(true);
		}
	}

	public bool isPlay(){
		if (state == 0)
			return true;
		return false;
	}
	
	//resume the game
	public void resume(){
		player.volume = 1;
		state = 0;
		Time.timeScale = 1;
		menuPause.SetActive(false);
	}
	//set the game home
	public void home(){
		if (Admob.isShowInterstitial()){
			Admob.showInterBanner();
			PlayerPrefs.SetString("LastTime",DateTime.Now.Ticks.ToString());
		}

		// The time scale is restored before loading, because it carries into the next scene.
		Time.timeScale = 1;
		Application.LoadLevel("home");
		Admob.showBanner();
	}
	//open the publisher's page with other games
	public void featureGame(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Studio");
	}
	//disable features menu
	public void hideFeature(){
		featuremenu.SetActive(false);
	}

	public void shack(){
		AudioContainer.current.play(9);
		// Shakes the main camera's localPosition toward (0.1, 0, -10) for 0.2 seconds.
		HOTween.Shake( Camera.main.transform, 0.2f,new TweenParms().Prop("localPosition", new Vector3(0.1f,0,-10)).Ease(EaseType.Linear),0.1f,0.12f);
	}

	private void ShareToTwitter(string textToDisplay)
	{
		// The text and the language are both URL-escaped before they are added as query
		// parameters.
		Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(textToDisplay) + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}
	public void tweeter()
	{
		ShareToTwitter("https://google.com");
	}

	public void sharefacebook()
	{
		
		
		string url = "https://www.facebook.com/sharer/sharer.php?u=" + WWW.EscapeURL("https://google.com");
		Application.OpenURL(url);
	}
}
