// the game's scene, built as the inspector would set it up: its objects, their scripts and their fields
using System;
using System.IO;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Narration gets an AudioSource on its own object, apart from the one on Music, so the two sources
/// play separately.
/// </summary>
public class Scene
{
	public CsvRepo repo;
	public MainGameScriptRevolution game;
	public PianoManagerScript piano;
	public BackgroundMusicMangerScript background;
	public MusicController music;
	public GuiController gui;
	public HintMonitorController hints;
	public PianoAnimController pianoAnim;
	public GameObject credits;

	/// <summary>
	/// Engine.clear comes first, so objects of a scene built earlier, such as one from another
	/// test, get no more messages. The objects made here receive Awake and Start only when
	/// Engine.start is called afterwards.
	/// </summary>
	public Scene () {
		Engine.clear ();

		GameObject repoObject = new GameObject ("CsvRepo");
		this.repo = repoObject.AddComponent<CsvRepo> ();
		this.repo.chordMapper = repoObject.AddComponent<ChordHarmonyMapper> ();
		this.repo.levelMapper = repoObject.AddComponent<LevelMelodyMeasureMapper> ();
		this.repo.chordsCsv = this.table ("Chords");
		// Six level tables, Level1 to Level6, go at indices 0 to 5, so level n sits at n - 1.
		this.repo.levelsCsv = new TextAsset[6];
		for (int level = 1; level <= 6; level++) {
			this.repo.levelsCsv[level - 1] = this.table ("Level" + level);
		}

		GameObject pianoObject = new GameObject ("Piano");
		pianoObject.AddComponent<AudioSource> ();
		this.piano = pianoObject.AddComponent<PianoManagerScript> ();
		// Each clip is named after its note, so the printed plays lines and the tests can read the
		// note back from clip.name.
		AudioNotes[] notes = new AudioNotes[7];
		for (int i = 0; i < notes.Length; i++) {
			notes[i].note = (Notes) i;
			notes[i].audio = new AudioClip (notes[i].note.ToString ());
		}
		// a private [SerializeField], set as Unity's serializer does
		this.set (this.piano, "notes", notes);

		GameObject backgroundObject = new GameObject ("Background");
		backgroundObject.AddComponent<AudioSource> ();
		this.background = backgroundObject.AddComponent<BackgroundMusicMangerScript> ();
		this.background.chords = new AudioChords[7];
		for (int i = 0; i < this.background.chords.Length; i++) {
			this.background.chords[i].chord = (Chords) i;
			this.background.chords[i].audio = new AudioClip (this.background.chords[i].chord.ToString ());
		}

		GameObject musicObject = new GameObject ("Music");
		musicObject.AddComponent<AudioSource> ();
		this.music = musicObject.AddComponent<MusicController> ();
		// Narration gets an AudioSource on its own object, apart from the one on Music, so the two
		// sources play separately.
		this.music.narrationSource = new GameObject ("Narration").AddComponent<AudioSource> ();
		this.music.transmissionSound = new AudioClip ("transmission");
		this.music.winSound = new AudioClip ("win");
		this.music.longWinSound = new AudioClip ("longWin");
		this.music.loseSound = new AudioClip ("lose");
		this.music.narration = new AudioClip ("narration");

		this.hints = new GameObject ("Hints").AddComponent<HintMonitorController> ();
		// Each hint object is named Hint plus a key letter and starts hidden. It goes into the
		// field named by that letter, and the tests read the letter back from the object name.
		foreach (char key in "ASDFGHJ") {
			this.set (this.hints, key.ToString (), this.hidden ("Hint" + key));
		}

		this.gui = new GameObject ("Gui").AddComponent<GuiController> ();
		// Only the main panel starts shown; the intro, monitor, final, end-game and credits
		// objects start hidden until the game switches them on.
		this.gui.mainPanel = new GameObject ("MainPanel");
		this.gui.introPanel = this.hidden ("IntroPanel");
		this.gui.monitor = this.hidden ("Monitor");
		this.gui.monitorText = this.gui.monitor.AddComponent<Text> ();
		this.gui.scoreText = new GameObject ("ScoreText").AddComponent<Text> ();
		this.gui.finalPanel = this.hidden ("FinalPanel");
		this.gui.finalText = this.gui.finalPanel.AddComponent<Text> ();
		this.gui.endGamePanel = this.hidden ("EndGamePanel");
		this.gui.hintMonitor = this.hints;
		this.gui.musicController = this.music;
		this.credits = this.hidden ("Credits");

		this.pianoAnim = new GameObject ("PianoKeys").AddComponent<PianoAnimController> ();
		// For each note, reflection fills three fields: the key's renderer under the note's name,
		// and its normal and pressed sprites. The key starts on the same sprite stored as normal.
		foreach (Notes note in new Notes[] { Notes.Do, Notes.Re, Notes.Mi, Notes.Fa, Notes.Sol, Notes.La, Notes.Si }) {
			SpriteRenderer key = new GameObject ("Key" + note).AddComponent<SpriteRenderer> ();
			key.sprite = new Sprite ("normal" + note);
			this.set (this.pianoAnim, note.ToString (), key);
			this.set (this.pianoAnim, "normal" + note, key.sprite);
			this.set (this.pianoAnim, "pressed" + note, new Sprite ("pressed" + note));
		}

		// The game object is created last, and Engine sends messages in creation order. So in
		// every frame, its Update runs after those of all the other objects.
		this.game = new GameObject ("Game").AddComponent<MainGameScriptRevolution> ();
		this.game.musicRepo = this.repo;
		this.game.pianoManager = this.piano;
		this.game.backgroundManager = this.background;
		this.game.musicController = this.music;
		this.game.guiController = this.gui;
		this.game.credits = this.credits;
	}

	private TextAsset table (string name) {
		// Data is a folder next to the program's binary; if a table is missing, File.ReadAllText
		// throws while the scene is built.
		return new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Data", name + ".csv")));
	}

	private GameObject hidden (string name) {
		GameObject gameObject = new GameObject (name);
		gameObject.SetActive (false);
		return gameObject;
	}

	private void set (object script, string field, object value) {
		// Finds the instance field by its exact name, private ones included. If no such field
		// exists, GetField gives null and SetValue then throws.
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (script, value);
	}
}
