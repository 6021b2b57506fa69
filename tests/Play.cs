/*
 * Test driver that resets the static state shared by the game and the stubs (quit flag, time
 * scale, volume, sound and particle switches, the LastTime stamp, the random seed), then starts
 * the program and runs command lines through Program.Run. Console output is captured as a string.
 * Because all this state is static, the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh and runs its commands, returning what they print.
/// </summary>
static class Play {
	public static string Start(params string[] lines) {
		Engine.quit = false;
		Time.timeScale = AudioListener.volume = 1;
		paraGlobal.sound = paraGlobal.EnableParticle = true;
		PlayerPrefs.SetString("LastTime", "0");
		UnityEngine.Random.seed = 1;
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Start();
		// Start's own output comes first, then the commands' output.
		return output + Do(lines);
	}

	public static string Do(params string[] lines) {
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var line in lines) Program.Run(line);
		return output.ToString();
	}

	public static GameObject Get(string name) => Engine.objects.First(o => o.name == name);

	public static Transform Hero => Player.current.transform;

	public static GameObject Spawn(int enemy, float ahead) => (GameObject)UnityEngine.Object.Instantiate(
		Get("Render").GetComponent<Render>().enermys[enemy], Hero.position + new Vector3(ahead, 0), Quaternion.identity);

	/// <summary>
	/// True when the key holds DateTime ticks less than a minute old; a missing key counts as 0.
	/// </summary>
	public static bool Recent(string key) => DateTime.Now.Ticks - long.Parse(PlayerPrefs.GetString(key, "0")) < TimeSpan.TicksPerMinute;
}
