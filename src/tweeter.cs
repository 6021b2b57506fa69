/*
 * A button effect that opens the Twitter intent page on press, with fixed text and English as the
 * language; releasing it does nothing.
 */
using UnityEngine;

public class tweeter : btneffect
{
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	private void ShareToTwitter(string textToDisplay)
	{
		Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(textToDisplay) + "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}
	
	public override void OnDown(){
		ShareToTwitter("https://google.com");
	}
	public override void OnUp(){
	
	}
}
