/*
 * Pins the edge rules of the level chain, the finish and the lock prefs that the job tests rest
 * on, each from a fresh menu through Program.Command. Prefs are set between commands, after a
 * level has loaded, so they are what the next button or finish reads.
 */
using UnityEngine;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : Game {
	/// <summary>
	/// From level 3 with lock 7, nextLevel2 is expected to give completeLevel 5 and keep lock 7.
	/// From the plain play button, completeLevel falls back to 2. From level 7 it reaches 9 and
	/// lock rises from 7 to 8.
	/// </summary>
	[Fact]
	public void NextLevelChainsOnlyRaiseTheLockAndFallBackToTwo () {
		Play ("click play3");
		PlayerPrefs.SetInt ("lock", 7);
		Play ("click nextLevel2");
		Assert.Equal (5, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (7, PlayerPrefs.GetInt ("lock"));
		Play ("click manuButton", "click play");
		Play ("click nextLevel2");
		Assert.Equal (2, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (7, PlayerPrefs.GetInt ("lock"));
		Play ("click manuButton", "click play7", "click nextLevel2");
		Assert.Equal (9, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (8, PlayerPrefs.GetInt ("lock"));
	}

	// World two's int "lock2" does not overwrite level 2's open string, nor the reverse; past world
	// two's last level the chain still writes "lock2", not world one's "lock".
	[Fact]
	public void SecondWorldChainKeepsItsOwnLock () {
		// The 3.1 second wait covers the delay before the completion screen.
		Play ("click play22", "trigger finishpoint", "wait 3.1", "click nextLevelsecond");
		Assert.Equal (3, PlayerPrefs.GetInt ("completeLevel2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("lock2"));
		Play ("click manuButton", "click play1", "click manuButton");
		// lock23 still hidden shows that lock2 3 survived level 1's writes.
		Assert.False (Active ("lock23"));
		Play ("click play21");
		// The int lock 8 and the string lock8 are set so any write to world one's keys would show.
		PlayerPrefs.SetInt ("lock", 8);
		PlayerPrefs.SetInt ("completeLevel2", 8);
		PlayerPrefs.SetString ("lock8", "open");
		Play ("click nextLevelsecond");
		Assert.Equal (9, PlayerPrefs.GetInt ("completeLevel2"));
		Assert.Equal (9, PlayerPrefs.GetInt ("lock2"));
		Assert.Equal (8, PlayerPrefs.GetInt ("lock"));
	}

	/// <summary>
	/// Finishing level 4 with lock 7 is expected to leave lock at 7 while completeLevel becomes 5;
	/// finishing level 23 sets lock2 to 4.
	/// </summary>
	[Fact]
	public void FinishOnlyRaisesTheLock () {
		Play ("click play4");
		PlayerPrefs.SetInt ("lock", 7);
		Play ("trigger finishpoint", "wait 3.1");
		Assert.Equal (7, PlayerPrefs.GetInt ("lock"));
		Assert.Equal (5, PlayerPrefs.GetInt ("completeLevel"));
		Play ("click manuButton", "click play23", "trigger finishpoint", "wait 3.1");
		Assert.Equal (4, PlayerPrefs.GetInt ("lock2"));
	}

	// World one ends at completeLevel 8, which becomes 9; world two at completeLevel2 6, kept.
	[Fact]
	public void LastLevelShowsTheLastScreen () {
		Play ("click play7");
		// Both screens are hidden after loading, so the one the finish shows can be told apart.
		Hide ("lastlvl", "gamecomplete");
		Play ("trigger finishpoint", "wait 3.1");
		Assert.True (Active ("lastlvl"));
		Assert.False (Active ("gamecomplete"));
		Assert.Equal (9, PlayerPrefs.GetInt ("completeLevel"));
		Assert.Equal (8, PlayerPrefs.GetInt ("lock"));
		Play ("click manuButton", "click play26");
		Hide ("lastlvl", "gamecomplete");
		Play ("trigger finishpoint", "wait 3.1");
		Assert.True (Active ("lastlvl"));
		Assert.False (Active ("gamecomplete"));
		Assert.Equal (6, PlayerPrefs.GetInt ("completeLevel2"));
		Assert.Equal (2, PlayerPrefs.GetInt ("lock2"));
	}

	/// <summary>
	/// Each value lies past its range, so all five lock objects are expected to stay shown.
	/// </summary>
	[Fact]
	public void LockValuesOutsideTheirRangesHideNothing () {
		PlayerPrefs.SetInt ("completeLevel", 8);
		PlayerPrefs.SetInt ("lock", 9);
		PlayerPrefs.SetInt ("lock2", 7);
		Play ("click menu");
		foreach (string name in new[] { "lockrajasthan", "lock2", "lock8", "lock22", "lock26" }) Assert.True (Active (name));
	}

	[Fact]
	public void CompletionScreenWaitsWhileTimeIsStopped () {
		Play ("click play");
		Hide ("gamecomplete");
		// While paused, timeScale 0 makes each frame add nothing to Engine.time, so no timer comes
		// due in the five seconds. After resuming, 3.1 s is enough.
		Play ("trigger finishpoint", "key escape", "wait 5");
		Assert.False (Active ("gamecomplete"));
		Play ("key escape", "wait 3.1");
		Assert.True (Active ("gamecomplete"));
	}

	[Fact]
	public void ClickOnANameNoScriptHasChangesNothing () {
		// Click runs no frame on a miss, so the output is just the echo and the message. Carriage
		// returns are stripped so the check holds with either line ending.
		Assert.Equal ("> click nosuchbutton\nno script in this scene has a button nosuchbutton\n", Play ("click nosuchbutton").Replace ("\r", ""));
		Assert.Equal (0, Application.loadedLevel);
	}
}
