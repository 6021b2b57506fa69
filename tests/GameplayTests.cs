/*
 * Gameplay tests that each restart the game through Play.Start, drive it with text commands such
 * as "click play", "tap 100 100", "wait 1" or "send MNG retry", and check the lines those commands
 * print (sounds, ads, scene loads). They also check the scene's state: hero and camera positions,
 * enemies, score labels, saved prefs and the time scale. The game keeps this state in static
 * fields such as Player.current, MNG.current and paraGlobal, so the tests read those fields again
 * after each step.
 */
using System.Linq;
using Holoville.HOTween;
using UnityEngine;
using Xunit;

public class GameplayTests {
	/// <summary>
	/// The Player component of the current run, read again on each use so it follows a restarted or
	/// retried game; Play.Hero is its transform.
	/// </summary>
	static Player Hero => Player.current;

	[Fact]
	public void HeroRunsTheCameraFollowsAndRenderLaysGroundAndEnemiesAhead() {
		Play.Start("click play", "wait 1");
		float x = Play.Hero.position.x;
		Play.Do("wait 1");
		// One second moves the hero 3 units, compared to one decimal place, so the run speed is
		// about 3 units a second.
		Assert.Equal(x + 3, Play.Hero.position.x, 1);
		// The camera keeps the hero a fifth of the screen width from the left edge.
		Assert.Equal(0.2, Camera.main.WorldToViewportPoint(Play.Hero.position).x, 1);
		// With the hero put back to x -5 and 3.1 s passed, Render's emission field reads 11.
		Play.Hero.position = new Vector3(-5, -0.1f);
		Play.Do("wait 3.1");
		Assert.Equal(11, Play.Get("Render").GetComponent<Render>().emission);
		var ground = Engine.objects.Where(o => o.name == "ground").Select(o => o.GetComponent<BoxCollider2D>())
			.Select(b => (left: b.transform.position.x - b.size.x / 2, right: b.transform.position.x + b.size.x / 2)).ToList();
		// The index overload pairs each piece after the first with the piece before it, so every
		// gap from one right edge to the next left edge must be 2 units, to three decimals.
		Assert.All(ground.Skip(1), (g, i) => Assert.Equal(2, g.left - ground[i].right, 3));
		// The ground must reach more than 8 units past the camera's x, and a red enemy must stand
		// beyond x 8.
		Assert.True(ground.Last().right > Camera.main.transform.position.x + 8);
		Assert.Contains(Engine.objects, o => o.name == "red" && o.transform.position.x > 8);
	}

	[Fact]
	public void JumpTwiceBeforeLandingAndAWellTimedJumpClearsTheGap() {
		Play.Start("click play", "wait 0.5");
		// A tap at y 400 gives no jump and one at y 100 does; the jump button then gives a second
		// jump, and a third tap 0.2 s later gives none.
		Assert.DoesNotContain("sound jump", Play.Do("tap 100 400"));
		Assert.Contains("sound jump", Play.Do("tap 100 100"));
		Assert.Contains("sound jump", Play.Do("wait 0.2", "click jump"));
		Assert.DoesNotContain("sound jump", Play.Do("wait 0.2", "tap 100 100"));
		// After 1.5 s the hero has landed: the jump count is back to 0 and jumping is allowed
		// again.
		Play.Do("wait 1.5");
		Assert.Equal(0, Hero.nJump);
		Assert.True(Hero.canJump);
		// The green enemy is removed so that only the jump decides whether the hero survives.
		UnityEngine.Object.Destroy(Play.Get("green"));
		while (Play.Hero.position.x < 5.5f) Play.Do("wait 0.02");
		// The hero is stepped in 0.02 s waits until x 5.5, then jumps; a second later it must be
		// past x 8 and above y -1.2.
		Play.Do("tap 100 100", "wait 1");
		Assert.False(Hero.isDie());
		Assert.True(Play.Hero.position.x > 8 && Play.Hero.position.y > -1.2f);
	}

	[Fact]
	public void AttackOnTheGroundKillsARedEnemyForAPoint() {
		Play.Start("click play", "wait 0.5");
		// The attack tap right after a jump tap, with the hero in the air, plays no attack sound.
		Assert.DoesNotContain("sound attack", Play.Do("tap 100 100", "tap 700 100"));
		Play.Do("wait 1.5");
		// enermys[1] is the red enemy, placed 1.5 units ahead of the hero.
		var red = Play.Spawn(1, 1.5f);
		var text = Play.Do("tap 700 100", "wait 0.1");
		Assert.Contains("sound attack", text);
		Assert.Contains("sound enemy", text);
		Assert.Equal("1", Play.Get("score").GetComponent<UILabel>().text);
		// After the hit, the red enemy's box is still its child but disabled.
		Assert.Same(red.transform, red.GetComponent<EnermyRed>().box.transform.parent);
		Assert.False(red.GetComponent<EnermyRed>().box.enabled);
		Play.Do("wait 1");
		// The implicit bool is false once the enemy has been destroyed, a second after the hit.
		Assert.False(red);
		Assert.False(Hero.isDie());
	}

	[Fact]
	public void ARedEnemyAttacksANearHeroAndChargesOncePassed() {
		Play.Start("click play", "wait 0.5");
		// A red enemy spawned 3 units behind closes to within 2.5 units in 0.1 s without hurting
		// the hero.
		var behind = Play.Spawn(1, -3);
		Play.Do("wait 0.1");
		Assert.True(Play.Hero.position.x - behind.transform.position.x < 2.5f);
		Assert.False(Hero.isDie());
		// One spawned 0.9 units ahead kills the hero within 0.1 s.
		Play.Spawn(1, 0.9f);
		Play.Do("wait 0.1");
		Assert.True(Hero.isDie());
	}

	[Fact]
	public void TheGreenEnemyWalksInKillsTheHeroOnTouchAndEndsTheGameWhenAttacked() {
		Play.Start("click play", "wait 0.5");
		var green = Play.Get("green");
		green.transform.position = Play.Hero.position + new Vector3(3, 0);
		Play.Do("wait 0.1");
		// Placed 3 units ahead, the green enemy walks towards the hero at 1 unit a second.
		Assert.Equal(-1, green.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Contains("sound death", Play.Do("wait 0.5"));
		Assert.True(Hero.isDie());
		Assert.Equal(true, green.GetComponent<Animator>().parameters["die"]);

		// Play.Start resets the game, so the second half runs on a fresh scene with a new green
		// enemy.
		Play.Start("click play", "wait 0.5");
		green = Play.Get("green");
		green.transform.position = Play.Hero.position + new Vector3(1.5f, 0);
		// Attacking the green enemy at 1.5 units hits it and still kills the hero; the game stays
		// in play at 0.8 s and has ended by 1 s.
		Assert.Contains("sound enemy", Play.Do("tap 700 100", "wait 0.1"));
		Assert.True(Hero.isDie());
		Play.Do("wait 0.8");
		Assert.True(MNG.current.isPlay());
		Play.Do("wait 0.2");
		Assert.False(MNG.current.isPlay());
	}

	[Fact]
	public void FallingIntoTheGapEndsTheGameWithTheTopThreeSaved() {
		Play.Start("click play", "wait 0.1");
		// Saved after the start, the old top three 5, 3 and 1 are in place when the game ends with
		// 4 points: 4 enters second, 3 moves to third and 1 drops out.
		PlayerPrefs.SetString("top1", "5");
		PlayerPrefs.SetString("top2", "3");
		PlayerPrefs.SetString("top3", "1");
		for (int i = 0; i < 4; i++) MNG.current.addsScore();
		UnityEngine.Object.Destroy(Play.Get("green"));
		var text = Play.Do("wait 6");
		// Ending the game hides the banner right before the death interstitial is shown, and the
		// death sound plays exactly once.
		Assert.Contains("ad banner hidden\nad interstitial die shown", text);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, "sound death"));
		// Showing the interstitial stamps LastTime with the current time.
		Assert.True(Play.Recent("LastTime"));
		Assert.Equal(new[] { "4M", "1: 5M", "2: 4M", "3: 3M" }, new[] { "goverscore", "top1", "top2", "top3" }.Select(n => Play.Get(n).GetComponent<UILabel>().text));
		Assert.Equal(new[] { "5", "4", "3" }, new[] { "top1", "top2", "top3" }.Select(k => PlayerPrefs.GetString(k, "")));
		Assert.True(Play.Get("gameover").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HittingABoderKillsTheHeroAndShakesTheCameraThenTheFallEndsTheGame() {
		Play.Start("click play", "wait 2");
		// A copy of the first map piece is put 7.5 units ahead of and 1.5 above the hero; the loop
		// steps 0.02 s at a time until the shake sound is printed.
		var piece = Play.Get("Render").GetComponent<Render>().Maps[0];
		UnityEngine.Object.Instantiate(piece, Play.Hero.position + new Vector3(7.5f, 1.5f), Quaternion.identity);
		var text = "";
		while (!text.Contains("sound shake")) text += Play.Do("wait 0.02");
		Assert.True(Hero.isDie());
		Play.Do("wait 0.1");
		// A tenth of a second after the death the camera is less than 3 units to the right of the
		// hero.
		Assert.True(Camera.main.transform.position.x < Play.Hero.position.x + 3);
		// The game is still in play right after the death and is over six seconds later.
		Assert.True(MNG.current.isPlay());
		Play.Do("wait 6");
		Assert.True(Play.Get("gameover").activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndResumeUndoesItButNotAfterGameOver() {
		Play.Start("click play", "wait 0.1", "send MNG pauseGame");
		float x = Play.Hero.position.x;
		Play.Do("wait 1");
		// While paused the hero does not move, the time scale and the player's volume are 0 and
		// the pause panel shows; resume brings back 1 and 1 and hides the panel.
		Assert.Equal(x, Play.Hero.position.x);
		Assert.Equal((0, 0, true), (Time.timeScale, MNG.current.player.volume, Play.Get("pause").activeSelf));
		Play.Do("send MNG resume");
		Assert.Equal((1, 1, false), (Time.timeScale, MNG.current.player.volume, Play.Get("pause").activeSelf));
		// Six seconds later the game is over, and pausing then leaves the panel hidden.
		Play.Do("wait 6", "send MNG pauseGame");
		Assert.False(Play.Get("pause").activeSelf);
	}

	[Fact]
	public void RetryStartsAFreshGameWithTheBanner() {
		Play.Start("click play", "wait 6");
		var old = MNG.current;
		// Retry prints the button sound, shows the banner and loads gameplay, in that order, with
		// a new MNG as current.
		Assert.Contains("sound button\nad banner shown\nload gameplay", Play.Do("send MNG retry", "wait 0.02"));
		Assert.NotSame(old, MNG.current);
		Assert.True(MNG.current.isPlay());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HomeShowsTheInterstitialWhenDueAndLoadsHome() {
		var text = Play.Start("click play", "wait 0.1", "send MNG pauseGame", "send MNG home", "wait 0.02");
		// Home shows the interstitial that Play.Start made due, then the banner, then loads the
		// home scene, whose start hides the banner again.
		Assert.Contains("ad interstitial leave shown\nad banner shown\nload home\nad banner hidden", text);
		Assert.True(Play.Recent("LastTime"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ParticlesSpawnUnderOnePoolAndAreDestroyed() {
		Play.Start("click play", "wait 0.1");
		// Two type-0 particles and one type-1 particle are made, and the one asked for with
		// particles off is not, so only x 1 and 3 come back as sparks, both under the pool tagged
		// Particle.
		GM.current.getParticle(0, new Vector3(1, 2));
		GM.current.getParticle(0, new Vector3(3, 4));
		GM.current.getParticle(1, Vector3.zero);
		paraGlobal.EnableParticle = false;
		GM.current.getParticle(0, Vector3.zero);
		paraGlobal.EnableParticle = true;
		var pool = GameObject.FindGameObjectWithTag("Particle").transform;
		var sparks = Engine.objects.Where(o => o.name == "spark").Select(o => o.transform).ToList();
		Assert.Equal(new[] { 1f, 3f }, sparks.Select(t => t.position.x));
		Assert.All(sparks, t => Assert.Same(pool, t.parent));
		// An object tagged ParticleOnObject is removed too; the check waits a step because Destroy
		// only queues objects.
		new GameObject("stuck").tag = "ParticleOnObject";
		GM.current.destroyParticles();
		Play.Do("wait 0.02");
		Assert.DoesNotContain(Engine.objects, o => o.name == "spark" || o.name == "stuck" || o.tag == "Particle");
	}

	[Fact]
	public void TweenScalesInOneSecondAlongTheEaseAndAStarShows() {
		Play.Start("wait 1");
		var t = Play.Get("play").transform;
		// Over one second along the ease, y reaches 0.8 at 0.24 s and exactly 3 at the end.
		Tween.current.ScaleTo(t, new Vector3(2, 3, 1), EaseType.EaseInOutBack);
		Play.Do("wait 0.24");
		Assert.Equal(0.8, t.localScale.y, 2);
		Play.Do("wait 0.76");
		Assert.Equal(3, t.localScale.y, 3);
		var star = menuBase.current.star[0].GetComponent<starShow>();
		star.show();
		Assert.Equal("star", star.GetComponent<SpriteRenderer>().sprite.name);
	}

	/// <summary>
	/// A click-effect button that counts its OnClicked calls.
	/// </summary>
	class Button : btn_click_effect {
		public int clicks;
		public override void OnClicked() => clicks++;
	}

	[Fact]
	public void AClickEffectButtonPlaysScalesAndClicksOnce() {
		Play.Start("click play", "wait 0.1");
		GM.current.getParticle(0, Vector3.zero);
		var button = new GameObject("button").AddComponent<Button>();
		// With a 0.4 s effect, a second press at 0.18 s is ignored: one button sound, the button
		// at 1.2 scale, particles cleared and turned off.
		button.timeEffect = 0.4f;
		var text = Play.Do("send button OnMouseDown", "wait 0.18", "send button OnMouseDown");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, "sound button"));
		Assert.Equal(1.2, button.transform.localScale.x, 1);
		Assert.Null(GameObject.FindGameObjectWithTag("Particle"));
		Assert.False(paraGlobal.EnableParticle);
		// 0.2 s later the scale is back to 1 and OnClicked has run once.
		Play.Do("wait 0.2");
		Assert.Equal((1, 1), (button.transform.localScale.x, button.clicks));
		// Without the effect the click still waits the effect time: it has not run at 0.36 s and
		// has run by 0.4 s.
		button.effect = false;
		Play.Do("send button OnMouseDown", "wait 0.36");
		Assert.Equal(1, button.clicks);
		Play.Do("wait 0.04");
		Assert.Equal((1, 2), (button.transform.localScale.x, button.clicks));
		// paraGlobal.EnableParticle is static and would stay off after this test unless set back.
		paraGlobal.EnableParticle = true;
	}
}
