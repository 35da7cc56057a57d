/*
 * Runs the play loop: it builds a random melody for the current level, waits through a
 * transmission countdown, then plays one measure at a time on the piano and background managers
 * while checking the player's key presses against each measure's note. Start hands the
 * repository's chords, levels and final chord to the MusicGenerator, so CsvRepo must have loaded
 * them first. startMusic and startNextMelody pick a melody and reset the counters, and Update
 * advances the shared timer, melodyIndex and the two per-measure flags that decide whether a
 * measure counts as hit or failed. A measure adds at most one success, and one timeout failure
 * only if no key settled it, while each wrong key press adds its own failure.
 */
using System;
using UnityEngine;
using System.Linq;

namespace AssemblyCSharp
{
	public class MainGameScriptRevolution : MonoBehaviour
	{
		
		private Melody melody;
		private MusicGenerator musicGenerator = new MusicGenerator ();
		public PianoManagerScript pianoManager;
		public BackgroundMusicMangerScript backgroundManager;
		public GuiController guiController;
		public GameObject credits;

		public CsvRepo musicRepo;
		public MusicController musicController;
		public int level = 1;
		/// <summary>
		/// Milliseconds per measure, compared with timer: at 2000 the second measure plays once
		/// timer passes 2000 and the third once it passes 4000.
		/// </summary>
		public float MEASURE_TIME = 2000;
		/// <summary>
		/// Milliseconds, advanced in Update and reset to 0 when the countdown starts and again when
		/// the first measure plays.
		/// </summary>
		public float timer = 0;
		/// <summary>
		/// Number of measures already played; the measure being judged is melodyIndex - 1.
		/// </summary>
		private int melodyIndex = 0;
		private bool musicStarted = false;
		/// <summary>
		/// Set by a correct press for the current measure; both flags are cleared whenever the next
		/// measure starts.
		/// </summary>
		private bool lastNoteIsOk = false;
		private bool lastNoteFailed = false;
		private int timesFailedInSong = 0;
		private int correctNotes = 0;
		public bool isCreditsActive = false;

		private bool isWaitingForMusic = false;
		/// <summary>
		/// Countdown in milliseconds, while the transmission sound plays, before the first measure.
		/// </summary>
		private float awaitingMusic = 6000f;
		

		/// <summary>
		/// Relies on CsvRepo having filled its data in Awake, which Unity runs before any Start.
		/// </summary>
		void Start(){
			this.musicGenerator.setChords (this.musicRepo.chords);
			this.musicGenerator.setLevels (this.musicRepo.levels);
			this.musicGenerator.setFinalChord (this.musicRepo.finalChord);
		}

		public void startIntro(){
			//we change to the second panel, in the second panel we press start playing to start the game itself
			this.guiController.goToIntro();
			this.musicController.playNarration ();
		}

		public void startMusic(){



			this.guiController.hideIntro ();
			this.musicController.stopNarration ();
			this.musicController.Stop ();

			//we generate the random melody using the music generator and extractiong its measures
			this.melody = this.musicGenerator.getRandomMelody (level);
			

			// startMelody resets the counters and starts the countdown; Update plays the first
			// measure when it ends.
			this.startMelody ();
		}

		private void playNextMeasure(){
			// Both managers get the same measure before the index moves on.
			this.pianoManager.playMeasure(this.melody.measures[this.melodyIndex]);
			this.backgroundManager.playMeasure (this.melody.measures[this.melodyIndex]);
			this.melodyIndex++;
		}

		public void startNextMelody(){
			this.level++;
			// Reaching 7 shows the end panel instead of generating another melody.
			if (this.level >= 7) {
				this.guiController.showEndGamePanel ();
			} else {
				this.lastNoteIsOk = false;
				this.lastNoteFailed = false;
				this.timesFailedInSong = 0;
				this.correctNotes = 0;
			
				this.melodyIndex = 0;
				this.timer = 0;
				this.guiController.showFinalPanel (false);

				// Same resets as startMelody, but the melody for the new level is generated here
				// before the countdown begins.
				this.melody = this.musicGenerator.getRandomMelody (level);
			
				this.isWaitingForMusic = true;

				this.musicController.startTransmission ();
				this.guiController.activeMonitor (true);
			}
		}

		public void startMelody(){
			this.lastNoteIsOk = false;
			this.lastNoteFailed = false;
			this.timesFailedInSong = 0;
			this.correctNotes = 0;

			this.melodyIndex = 0;
			this.timer = 0;
			this.guiController.showFinalPanel (false);

			this.isWaitingForMusic = true;
			this.musicController.startTransmission ();
			this.guiController.activeMonitor (true);
		}

		// Update is called once per frame
		void Update (){

			// deltaTime is in seconds, so the timer is kept in milliseconds.
			this.timer = this.timer + Time.deltaTime*1000;

			if (this.isWaitingForMusic) {
				// After 6000 ms the first measure plays and the timer restarts at 0, so measure
				// timing counts from that moment.
				if (this.timer >= this.awaitingMusic) {
					playNextMeasure ();
					this.musicStarted = true;
					this.isWaitingForMusic = false;
					this.timer = 0;
					this.guiController.writeOnMonitor ("");
					this.guiController.activeMonitor (false);
					this.musicController.Stop ();
				} else {
					this.guiController.updateMonitor (this.timer);
				}

			}

			if(this.musicStarted){
				
				// The timer counts from the first measure, so with 2000 ms measures a four-measure
				// melody plays its last measure at 6000 and leaves until 14000 to press it, 8000
				// ms in all.
				if (this.melodyIndex >= melody.measures.Count()) {
					if (this.timer >= 14000) {
						// The last measure counts as failed only if it was neither hit nor already
						// failed by a wrong key.
						if(!this.lastNoteIsOk && !this.lastNoteFailed) {
							this.timesFailedInSong++;
							print ("player failed " + this.timesFailedInSong + " times");
						}
						print ("Finished melody");
						this.musicStarted = false;
						this.guiController.showFinalPanel (true, this.correctNotes, this.timesFailedInSong);
					} else {
						this.ValidateNotes ();
					}
				} else if (this.melodyIndex * MEASURE_TIME < this.timer) {
					//if the player didnt do it right or forgot a note, count for the FAILS
					if (!this.lastNoteIsOk && !this.lastNoteFailed) {
						this.timesFailedInSong++;
						print ("player failed " + this.timesFailedInSong + " times");
					}
					// The finished measure's outcome is counted before its flags are cleared for
					// the new one.
					playNextMeasure ();
					this.lastNoteIsOk = false;
					this.lastNoteFailed = false;
					

				} else {
					this.ValidateNotes ();
				}
				//generate GUI so the player sees wat should he press
				this.guiController.updateGUI (this.melody.measures [this.melodyIndex - 1].note, this.correctNotes, this.timesFailedInSong);
			}

		}

		/// <summary>
		/// Checks keys in the order a, s, d, f, g, h, j and keeps the first one pressed this frame,
		/// so two keys pressed together register only the earlier one; Notes.NONE when none went
		/// down.
		/// </summary>
		private Notes getPressedNote(){
			Notes note = Notes.NONE;//it may be, if no button is pressed

			if (Input.GetKeyDown ("a")) {
				note = Notes.Do;
			} else if (Input.GetKeyDown ("s")) {
				note = Notes.Re;

			} else if (Input.GetKeyDown ("d")) {
				note = Notes.Mi;

			} else if (Input.GetKeyDown ("f")) {
				note = Notes.Fa;

			} else if (Input.GetKeyDown ("g")) {
				note = Notes.Sol;

			} else if (Input.GetKeyDown ("h")) {
				note = Notes.La;
			} else if (Input.GetKeyDown ("j")) {
				note = Notes.Si;
			}
			return note;
		}

		/**
		 * This method validates if the current played note is the desired by the melody
		 */
		private void ValidateNotes(){
			
			Notes pressedNote = this.getPressedNote();
			// A correct key counts once per measure; pressing it again after a hit falls to the
			// else branch and counts as a failure.
			if(this.melody.measures [this.melodyIndex-1].note == pressedNote && !this.lastNoteIsOk){
				print ("player did the note!");

				this.lastNoteIsOk = true;
				this.correctNotes++;
					
			}else if(pressedNote != Notes.NONE){
					
				//if they press a wrong key, it counts for the counter
				this.lastNoteFailed = true;

				// Each wrong press adds a failure, and the flag set above keeps the measure's
				// timeout from adding another.
				this.timesFailedInSong++;
				print ("player failed " + this.timesFailedInSong + " times");
			}
		}

		/// <summary>
		/// Flips isCreditsActive and applies it to the credits object.
		/// </summary>
		public void toogleCredits(){
			this.isCreditsActive = !this.isCreditsActive;
			this.credits.SetActive (this.isCreditsActive);
		}
	}
}
