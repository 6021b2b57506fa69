/*
 * Home-scene tests that start the game afresh through Play and check each home button by the lines
 * it prints: scene loads, ads, sounds, opened links and Android share intents. They also check
 * sprites, panels, the popup's tween pose and the menu stars.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HomeTests {
	[Fact]
	public void HomeHidesTheBanner() {
		Assert.Contains("ad banner hidden", Play.Start());
	}

	[Fact]
	public void PlayLoadsGameplayWhereTheHeroRunsOnTheGround() {
		Play.Start();
		var play = Play.Get("play");
		// Pressing shows the pressed sprite, and the click puts the normal sprite back before
		// gameplay loads.
		play.SendMessage("OnMouseDown");
		Assert.Equal("play pressed", play.GetComponent<SpriteRenderer>().sprite.name);
		var text = Play.Do("click play");
		Assert.Equal("play", play.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("sound button\nload gameplay", text);
		float x = Play.Hero.position.x;
		Play.Do("wait 1");
		Assert.Equal(x + 3, Play.Hero.position.x, 1);
		// The hero runs at about 3 units a second at height -0.1.
		Assert.Equal(-0.1, Play.Hero.position.y, 2);
		Assert.StartsWith("expected:", Play.Do("run"));
	}

	[Fact]
	public void HelpShowsTheInterstitialOnceAMinuteThenPanelHidesAndEscapeQuits() {
		// Play.Start sets LastTime to "0", so the first help click is due an interstitial and
		// stamps LastTime with the current time.
		Assert.Contains("ad banner hidden\nad interstitial leave shown\nload help", Play.Start("click help"));
		Assert.True(Play.Recent("LastTime"));
		Play.Do("click panel");
		Assert.False(Play.Get("panel").activeSelf);
		Assert.Contains("quit", Play.Do("key escape"));
		// Starting again without Play.Start keeps that stamp, so a second help click within the
		// minute shows no interstitial.
		Program.Start();
		Assert.DoesNotContain("interstitial", Play.Do("click help"));
	}

	[Fact]
	public void LinksOpenTheirUrlsAndTheFeaturePanelHides() {
		var text = Play.Start("click featured", "click zalbevel", "click tweet", "click play",
			"send MNG featureGame", "send MNG tweeter", "send MNG sharefacebook", "send MNG hideFeature");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games\nopen https://google.com\n", text);
		// The tweet link is opened twice in this run of commands.
		Assert.Equal(2, Regex.Matches(text, "open http://twitter.com/intent/tweet\\?text=https%3A%2F%2Fgoogle.com&lang=en").Count);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Games+Studio", text);
		Assert.Contains("open https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fgoogle.com", text);
		Assert.False(Play.Get("feature").activeSelf);
	}

	[Fact]
	public void ShareWritesAPngOfTheScreenAndStartsOneIntentAtATime() {
		Play.Start();
		Play.Get("share").SendMessage("OnMouseDown");
		var text = Play.Do("click share");
		// The earlier OnMouseDown starts no activity; only the click sends one intent.
		Assert.Single(Regex.Matches(text, "android startActivity"));
		var path = Regex.Match(text, @"setAction\(android.content.Intent.ACTION_SEND\) putExtra\(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse\(file://(\S+)\)\) setType\(image/png\)").Groups[1].Value;
		// The screenshot is saved in the persistent data folder and shared as a file URI with the
		// PNG type.
		Assert.Equal(Application.persistentDataPath, Path.GetDirectoryName(path));
		Assert.Equal(new byte[] { 0, 0, 3, 32, 0, 0, 1, 224 }, File.ReadAllBytes(path)[16..24]);
	}

	[Fact]
	public void SoundTogglesItsSpriteAndTheListener() {
		// With sound off the camera click plays no shutter and the listener volume is 0; a second
		// toggle brings the shutter sound back.
		Assert.DoesNotContain("sound shutter", Play.Start("click sound", "click camera"));
		Assert.Equal("sound off", Play.Get("sound").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("sound shutter", Play.Do("click sound", "click camera"));
		Assert.Equal("sound on", Play.Get("sound").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void EscapeFliesThePopupInAndAnimationOutHidesItWithItsPoseBack() {
		// The second escape, after a second's wait, leaves the popup flown in at y 0.5 with scale
		// 1 and no rotation, over the shown midbg.
		Play.Start("key escape", "wait 1", "key escape");
		var popup = Play.Get("popup");
		Assert.True(Play.Get("midbg").activeSelf);
		Assert.Equal(0.5, popup.transform.position.y, 3);
		Assert.Equal(1, popup.transform.localScale.x, 3);
		Assert.Equal(0, popup.transform.rotation.eulerAngles.z, 3);
		// AnimationOut takes about a second: at 0.48 s the popup is near y 7.8, and at 1 s it is
		// hidden at y 8 and scale 0.2, with midbg hidden too.
		Play.Do("send popup AnimationOut", "wait 0.48");
		Assert.Equal(7.8, popup.transform.position.y, 1);
		Play.Do("wait 0.52");
		Assert.False(popup.activeSelf);
		Assert.False(Play.Get("midbg").activeSelf);
		Assert.Equal(8, popup.transform.position.y, 1);
		Assert.Equal(0.2, popup.transform.localScale.x, 2);
	}

	[Fact]
	public void CameraPutsItsPictureOnTheFrame() {
		Assert.Contains("sound shutter", Play.Start("click camera"));
		// The picture sprite's texture is 256 pixels wide.
		Assert.Equal(256, Play.Get("picture").GetComponent<SpriteRenderer>().sprite.texture.width);
		Assert.True(Play.Get("frame").activeSelf);
	}

	[Fact]
	public void MenuSlidesInAndItsStarsAppearOneByOne() {
		Play.Start("wait 0.96");
		var stars = menuBase.current.star;
		Assert.DoesNotContain(stars, s => s.activeSelf);
		// Counts are taken after 0.98, 1.46, 1.48 and 1.98 s in all, so the stars appear one at a
		// time about half a second apart.
		var shown = new[] { "wait 0.02", "wait 0.48", "wait 0.02", "wait 0.5" }
			.Select(wait => { Play.Do(wait); return stars.Count(s => s.activeSelf); }).ToArray();
		Assert.Equal(new[] { 1, 1, 2, 3 }, shown);
		Assert.Equal(0, Play.Get("menu").transform.position.y, 3);
	}
}
