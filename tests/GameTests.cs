/*
 * Each test drives Program with typed lines, exactly as the console loop does, and checks the
 * summary string that Program.Play returns. Start reloads scene 0, which destroys every object not
 * marked as kept, so a test begins from the menu even though GameObject.all and Application are
 * static and shared. Level is the summary prefix for a freshly loaded level, and tests append the
 * speed they expect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	const string Level = "scene 1: Dirt Dirt, SCORE: 0, speed ";

	/// <summary>
	/// Aggregate keeps only the last line's output, so the helper returns the summary after the
	/// final command, or an empty string when no lines are given.
	/// </summary>
	static string Play (params string[] lines) { return lines.Aggregate ("", (shown, line) => Program.Play (line)); }

	static string Start (params string[] lines) {
		Program.Start ();
		return Play (lines);
	}

	[Fact]
	public void MenuCanvasesSwitch () {
		Assert.Equal ("scene 0: LevelCanvas", Start ("LoadLevelCanvas"));
		Assert.Equal ("scene 0: MainMenuCanvas", Play ("LevelBack"));
		Assert.Equal ("scene 0: SettingsCanvas", Play ("LoadSettingsCanvas"));
		Assert.Equal ("scene 0: MainMenuCanvas", Play ("SettingsBack"));
	}

	[Fact]
	public void LoadSceneAndQuit () {
		Start ();
		// The menu objects are kept in this array before loading, because the load destroys them
		// and then only the array can show that LoadScene activated LoadingCanvas first.
		GameObject[] menu = GameObject.all.ToArray ();
		Assert.Equal (Level + "0", Play ("LoadScene 1"));
		Assert.Contains (menu, g => g.tag == "LoadingCanvas" && g.activeSelf);
		Start ("Quit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void SoundObjectsOutliveLoads () {
		Start ("LoadScene 1");
		Assert.True (AudioManager.Instance && SoundController.Instance);
		Start ();
		// The AudioManager and SoundController objects are marked kept and survive the reload, so
		// the count of three behaviour-carrying objects includes them.
		Assert.Equal (3, GameObject.all.Count (g => g.GetComponent<MonoBehaviour> ()));
	}

	[Fact]
	public void ClickMovesUnlessCleaning () {
		// The click at 3 4 becomes the ground point (3,0,4), whose length is 5, so the stub
		// agent's velocity is scaled to length 3.5, which is its default speed and the speed the
		// summary shows.
		Assert.Equal (Level + "3.5", Start ("LoadScene 1", "click 3 4"));
		Assert.EndsWith ("0, cleaning", Play ("enter 0", "set_cleaning_state", "click 1 1"));
		// The destination is still (3,0,4) because the click at 1 1 came while cleaning and was
		// ignored.
		Assert.Equal (new Vector3 (3, 0, 4), GameObject.all.Select (g => g.GetComponent<NavMeshAgent> ()).First (agent => agent).destination);
	}

	[Fact]
	public void CleaningRemovesTouchedDirt () {
		Start ("LoadScene 1", "enter 1");
		Assert.Equal (Level + "3.5", Play ("click 3 4", "exit 1"));
		Play ("enter 0", "set_cleaning_state");
		Assert.True (GameObject.FindWithTag ("Dirt").audio.isPlaying);
		// Waiting 1.8 runs 18 frames of 0.1s, and cleaning is still going on, so both dirts
		// remain. Only dirt 0 is touched, because dirt 1 was exited.
		Assert.Equal ("scene 1: CleanButton Dirt Dirt, SCORE: 0, speed 0, cleaning", Play ("wait 1.8"));
		Assert.Equal ("scene 1: Dirt, SCORE: 1, speed 0", Play ("wait 0.3"));
	}

	[Fact]
	public void ClearedLevelLoadsNext () {
		// Cleaning both dirts of a level moves on to the next scene index: level 1 leads to scene
		// 2, and scene 2 leads back to the menu.
		string[] clean = { "enter 0", "set_cleaning_state", "wait 2.5", "enter 1", "set_cleaning_state", "wait 2.5" };
		Start ("LoadScene 1");
		Assert.Equal ("scene 2: Dirt Dirt, SCORE: 0, speed 0", Play (clean));
		Assert.Equal ("scene 0: MainMenuCanvas", Play (clean));
	}
}
