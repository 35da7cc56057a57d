/*
 * Each test gets a new Scene, which clears the shared Engine, and Engine.start then runs Awake and
 * Start. Play advances in fixed frames of STEP seconds. run presses one key and lets time pass.
 * round plays from the transmission to the result, and the assertions read panels, texts, hints
 * and clips as a player would meet them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// the scene as example/ builds it, run frame by frame and read as a player sees it
public class SceneTests
{
	private const float STEP = 0.05f;
	private Scene scene = new Scene ();

	public SceneTests () {
		Engine.start ();
	}

	// the first frame takes the key down, the next lets it up
	private void run (float seconds, string key = null) {
		Engine.frame (STEP, key);
		// The half-step margin absorbs float drift. For example, run(2) takes the first frame plus
		// 39 more: 40 frames of 0.05 s make two seconds.
		for (float time = STEP; time < seconds - STEP / 2; time += STEP) {
			Engine.frame (STEP);
		}
	}

	// the keys whose hints are lit
	private string lit () {
		HintMonitorController hints = this.scene.hints;
		// Each name is Hint plus a letter, so Substring(4) leaves the letter, lowered to match the
		// typed keys.
		GameObject[] all = { hints.A, hints.S, hints.D, hints.F, hints.G, hints.H, hints.J };
		return string.Concat (all.Where (hint => hint.activeSelf).Select (hint => hint.name.Substring (4).ToLower ()));
	}

	private AudioSource source (Component script) {
		return script.GetComponent<AudioSource> ();
	}

	// from the transmission to the result, pressing in each measure what press picks for the lit key; gives each measure's note and chord
	private List<string> round (Func<string, string> press) {
		this.run (2.5f);
		// The monitor counts whole seconds left of the 6000 ms wait; for example, a timer of 2500
		// ms gives ceil(3.5) = 4.
		Assert.Equal ("4", this.scene.gui.monitorText.text);
		Assert.True (this.scene.gui.monitor.activeSelf);
		Assert.Equal ("transmission", this.source (this.scene.music).clip.name);
		this.run (4.5f);
		Assert.False (this.scene.gui.monitor.activeSelf);
		List<string> measures = new List<string> ();
		for (int i = 0; i < 6; i++) {
			AudioClip note = this.source (this.scene.piano).clip;
			Assert.True (this.source (this.scene.piano).isPlaying && this.source (this.scene.background).isPlaying);
			// The lit hint must be the key of the sounding note: the note's index in Notes picks
			// its letter from asdfghj.
			Assert.Equal ("asdfghj"[(int) Enum.Parse<Notes> (note.name)].ToString (), this.lit ());
			measures.Add (note.name + " " + this.source (this.scene.background).clip.name);
			// Each measure lasts two seconds. The key that press returns goes down at the
			// measure's start, and null lets the measure pass with no press.
			this.run (2, press (this.lit ()));
		}
		// the closing measure's note ends after one measure, its chord after two
		Assert.False (this.source (this.scene.piano).isPlaying);
		Assert.True (this.source (this.scene.background).isPlaying);
		Assert.False (this.scene.gui.finalPanel.activeSelf);
		// Half a measure later, the closing chord has ended too, and the result is up with every
		// hint off.
		this.run (1.5f);
		Assert.False (this.source (this.scene.background).isPlaying);
		Assert.True (this.scene.gui.finalPanel.activeSelf);
		Assert.Equal ("", this.lit ());
		return measures;
	}

	[Fact]
	public void startReadsTheLevelsForTheGenerator () {
		MusicGenerator generator = (MusicGenerator) typeof (MainGameScriptRevolution).GetField ("musicGenerator", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (this.scene.game);
		Assert.Equal (new[] { Notes.Do, Notes.Mi, Notes.Sol }, generator.getChords ()[Chords.DoM].notes);
		Assert.Equal (new[] { 1, 2, 3, 4, 5, 6 }, generator.getLevels ().Keys.OrderBy (level => level));
		Assert.Equal (new[] { Notes.Do, Notes.Sol }, generator.getLevels ()[1].notes);
		Assert.Contains (Notes.Si, generator.getLevels ()[6].notes);
		for (int level = 1; level <= 6; level++) {
			Melody melody = generator.getRandomMelody (level);
			Assert.Equal (6, melody.measures.Count);
			Assert.All (melody.measures, measure => Assert.Contains (measure.note, generator.getLevels ()[level].notes));
		}
	}

	[Fact]
	public void introShowsItsPanelAndPlaysTheNarration () {
		this.scene.game.startIntro ();
		Assert.False (this.scene.gui.mainPanel.activeSelf);
		Assert.True (this.scene.gui.introPanel.activeSelf);
		Assert.True (this.scene.music.narrationSource.isPlaying);
		Assert.Equal ("narration", this.scene.music.narrationSource.clip.name);
	}

	[Fact]
	public void aRoundScoresPressesAndMissedMeasures () {
		this.scene.game.startIntro ();
		this.scene.game.startMusic ();
		Assert.False (this.scene.gui.introPanel.activeSelf);
		int measure = 0;
		// missed, right, wrong, missed, then right
		this.round (key => ++measure == 1 || measure == 4 ? null : measure == 3 ? (key == "a" ? "s" : "a") : key);
		Assert.Equal ("Correct 3  Fails 3", this.scene.gui.finalText.text);
		// There are 3 fails, not zero, and 3 correct is not above 3, so showFinalPanel calls
		// playBad, whose clip here is lose.
		Assert.Equal ("lose", this.source (this.scene.music).clip.name);
	}

	[Fact]
	public void retryReplaysTheMelodyAndNextGoesOnToTheEnd () {
		this.scene.game.startMusic ();
		List<string> first = this.round (key => key);
		Assert.Equal ("Correct 6  Fails 0", this.scene.gui.finalText.text);
		// With no fails, showFinalPanel takes playGreat, heard as longWin.
		Assert.Equal ("longWin", this.source (this.scene.music).clip.name);
		this.scene.game.startMelody ();
		Assert.False (this.scene.gui.finalPanel.activeSelf);
		Assert.Equal (first, this.round (key => key));
		this.scene.game.startNextMelody ();
		Assert.Equal (2, this.scene.game.level);
		List<string> second = this.round (key => key);
		Assert.NotEqual (first, second);
		// Levels 3 to 6 are reached without playing them; only the step past level 6 shows the end
		// panel.
		for (int level = 3; level <= 6; level++) {
			this.scene.game.startNextMelody ();
		}
		Assert.False (this.scene.gui.endGamePanel.activeSelf);
		this.scene.game.startNextMelody ();
		Assert.True (this.scene.gui.endGamePanel.activeSelf);
	}

	[Fact]
	public void creditsToggle () {
		this.scene.game.toogleCredits ();
		Assert.True (this.scene.credits.activeSelf);
		this.scene.game.toogleCredits ();
		Assert.False (this.scene.credits.activeSelf);
	}

	[Fact]
	public void hintsLightOneKeyUntilTurnedOff () {
		// A second ShowKey moves the light so only the last key stays lit, and while hints are
		// turned off ShowKey lights nothing.
		this.scene.hints.ShowKey (Notes.Fa);
		this.scene.hints.ShowKey (Notes.Si);
		Assert.Equal ("j", this.lit ());
		this.scene.hints.disableAllHints ();
		this.scene.hints.turnOn (false);
		this.scene.hints.ShowKey (Notes.Do);
		Assert.Equal ("", this.lit ());
	}

	[Fact]
	public void pianoKeyShowsPressedThenNormal () {
		// The s key goes down in this frame, showing Re pressed; the next frame lets it up and the
		// normal sprite returns.
		Engine.frame (STEP, "s");
		Assert.Equal ("pressedRe", this.scene.pianoAnim.Re.sprite.name);
		Engine.frame (STEP);
		Assert.Equal ("normalRe", this.scene.pianoAnim.Re.sprite.name);
	}
}
