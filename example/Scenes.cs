using System.Linq;
using UnityEngine;

/// <summary>
/// The game's three scenes, built in code as the engine would load them, with blank sprites and named clips.
/// </summary>
public static class Scenes {
	public static void Register() {
		Engine.scenes["home"] = Home;
		Engine.scenes["gameplay"] = Gameplay;
		Engine.scenes["help"] = Help;
	}

	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	static BoxCollider2D Box(GameObject g, float width, float height, float y = 0, bool trigger = false) {
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(0, y);
		box.isTrigger = trigger;
		return box;
	}

	static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static T Button<T>(string name, float x, float y) where T : btneffect, new() {
		var g = Make(name, x, y);
		Box(g, 1, 1);
		var button = g.AddComponent<T>();
		button.sp = Sprites(name, name + " pressed");
		g.AddComponent<SpriteRenderer>().sprite = button.sp[0];
		return button;
	}

	static Camera MainCamera() {
		var g = Make("Main Camera");
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}

	static void Audio() {
		var g = Make("AudioContainer");
		g.AddComponent<AudioSource>();
		g.AddComponent<AudioContainer>().clips = new[] { "attack", "jump", "enemy1", "enemy2", "enemy3", "enemy4", "enemy5", "death", "button", "shake" }.Select(Clip).ToArray();
	}

	static void Home() {
		var camera = MainCamera();
		Make("HomeMNG").AddComponent<HomeMNG>();
		Audio();
		Button<goplay>("play", 0, -1);
		Button<showhelp>("help", 2, -1);
		Button<todayfetured>("featured", -4, -3);
		Button<zalbevel>("zalbevel", -2, -3);
		Button<tweeter>("tweet", 0, -3);
		Button<Share>("share", 2, -3);
		var sound = Make("sound", 4, -3);
		Box(sound, 1, 1);
		sound.AddComponent<SpriteRenderer>();
		sound.AddComponent<Sound>().sprite = Sprites("sound on", "sound off");

		var shot = Make("camera", -6, 3);
		Box(shot, 1, 1);
		shot.AddComponent<AudioSource>().clip = Clip("shutter");
		var take = shot.AddComponent<takeScreenShort>();
		take.activeCamera = camera;
		take.render = new RenderTexture(256, 256, 24);
		take.gamePicture = Make("picture", -4, 3);
		take.gamePicture.AddComponent<SpriteRenderer>();
		take.Frame = Make("frame", -4, 3);

		var popup = Make("popup", 0, 8);
		popup.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
		popup.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		var ani = popup.AddComponent<PopupAni>();
		ani.midbg = Make("midbg");
		ani.midbg.SetActive(false);
		popup.SetActive(false);
		Make("QuitGame").AddComponent<QuitGame>().popup = popup;

		var menu = Make("menu", 0, 12);
		menu.AddComponent<MoveIn>();
		var board = menu.AddComponent<menuBase>();
		board.render = menu.AddComponent<SpriteRenderer>();
		board.sprite = Sprites("no star");
		board.bg = Make("bg", 0, 0, menu.transform);
		board.bg.SetActive(false);
		board.star = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			board.star[i] = Make("star", i - 1, 1, menu.transform);
			board.star[i].AddComponent<SpriteRenderer>();
			board.star[i].AddComponent<starShow>().sprite = Sprites("star empty", "star");
			board.star[i].SetActive(false);
		}
		Make("Tween").AddComponent<Tween>();
	}

	// A ground piece whose top lies 0.6 below its origin, with a boder box on its left side below that top.
	static GameObject Ground(float width, float x = 0) {
		var g = Make("ground", x);
		g.layer = LayerMask.NameToLayer("ground");
		Box(g, width, 4, -2.6f);
		var boder = Make("boder", 0.1f - width / 2, 0, g.transform);
		boder.tag = "boder";
		Box(boder, 0.2f, 3.6f, -2.8f);
		return g;
	}

	static GameObject Enemy(string name, string tag, float x = 0, float y = 0) {
		var g = Make(name, x, y);
		g.tag = tag;
		g.layer = LayerMask.NameToLayer("person");
		g.AddComponent<Rigidbody2D>().gravityScale = 3;
		Box(g, 0.8f, 1);
		g.AddComponent<Animator>();
		return g;
	}

	static UILabel Label(string name, Transform parent) => Make(name, 0, 0, parent).AddComponent<UILabel>();

	static void Gameplay() {
		var camera = MainCamera();
		var bottom = Make("bottom", 0, -6.5f, camera.transform);
		bottom.tag = "bottom";
		Box(bottom, 60, 1);

		var mng = Make("MNG").AddComponent<MNG>();
		mng.player = mng.gameObject.AddComponent<AudioSource>();
		mng.player.clip = Clip("music");
		mng.scorelabel = Label("score", mng.transform);
		mng.menuGameOver = Make("gameover", 0, 0, mng.transform);
		mng.gover_scorelabel = Label("goverscore", mng.menuGameOver.transform);
		mng.top1label = Label("top1", mng.menuGameOver.transform);
		mng.top2label = Label("top2", mng.menuGameOver.transform);
		mng.top3label = Label("top3", mng.menuGameOver.transform);
		mng.menuGameOver.SetActive(false);
		mng.menuPause = Make("pause", 0, 0, mng.transform);
		mng.menuPause.SetActive(false);
		mng.featuremenu = Make("feature", 0, 0, mng.transform);

		var spark = Make("spark");
		Engine.Prefab(spark);
		Make("GM").AddComponent<GM>().particle = new[] { spark };
		Audio();

		var hero = Make("Player", -5, -0.1f);
		hero.tag = "Player";
		hero.AddComponent<Rigidbody2D>().gravityScale = 3;
		Box(hero, 0.8f, 1);
		hero.AddComponent<Animator>();
		hero.AddComponent<AudioSource>().clip = Clip("run");
		var attack = Make("attack", 0.9f, 0, hero.transform);
		attack.tag = "playerattack";
		Box(attack, 1, 1, 0, true);
		attack.SetActive(false);
		hero.AddComponent<Player>().bellow = Make("bellow", 0, -0.65f, hero.transform).transform;
		camera.gameObject.AddComponent<CameraFollow>().target = hero.transform;
		Make("Controller").AddComponent<Controller>();

		var render = Make("Render").AddComponent<Render>();
		render.cam = camera.transform;
		render.Maps = new[] { 12, 2.5f, 6.4f, 17.8f, 12, 12, 6.4f }.Select(w => Ground(w)).ToArray();
		var red = Enemy("red", "enermyred");
		var sword = Make("attack1", -0.6f, 0, red.transform);
		sword.tag = "kiem";
		red.AddComponent<EnermyRed>().box = Box(sword, 0.6f, 0.6f, 0, true);
		sword.SetActive(false);
		render.enermys = new[] { Enemy("green", "enermygreen"), red };
		render.enermys[0].AddComponent<EnermyGreen>();
		foreach (var prefab in render.Maps.Concat(render.enermys)) Engine.Prefab(prefab);

		Ground(18, -3);
		Enemy("green", "enermygreen", 10.2f, 2).AddComponent<EnermyGreen>();
		var jump = Make("jump", -6, -3.5f);
		Box(jump, 1, 1);
		jump.AddComponent<JumpBtn>();
	}

	static void Help() {
		var panel = Make("panel");
		Box(panel, 16, 10);
		panel.AddComponent<help>();
		Make("back").AddComponent<back>();
	}
}
