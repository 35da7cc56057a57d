/*
 * Builds random melodies from per-level chord and note sets. For each measure, getRandomMelody
 * picks one of the level's chords, then a note found both in that chord and in the level's allowed
 * notes, and it closes on the final chord chosen the same way. The chord table, level table and
 * final chord come from the private builders or from the setters; generateChords must run before
 * generateLevels, because levels look chords up by key. All picks share one seeded random source.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

namespace AssemblyCSharp
{
	public class MusicGenerator
	{
		/// <summary>
		/// Total measures per melody, the last being the final chord; with 6, five random measures
		/// precede it.
		/// </summary>
		public static int MEASURES_PER_MELODY = 6;
		private Chord finalChord;
		private Dictionary<int, Level> levels = new Dictionary<int, Level> ();
		private Dictionary<Chords, Chord> chords = new Dictionary<Chords,Chord> ();
		/// <summary>
		/// The fixed seed makes the pick sequence repeatable for each new generator.
		/// </summary>
		private System.Random random = new System.Random (42);
		public MusicGenerator ()
		{
		}


		public Melody getRandomMelody (int levelNumber)
		{
			// An unknown level number throws KeyNotFoundException from the dictionary indexer.
			Level levelInfo = levels[levelNumber];
			Notes[] notes = levelInfo.notes;
			List<Chord> levelChords = levelInfo.chords;
			List<Measure> measures = new List<Measure> ();

			for (int i = 0; i < MusicGenerator.MEASURES_PER_MELODY - 1; i++) {
				Measure measure = new Measure();
				Chord chord = levelChords[random.Next (0, levelChords.Count ())];
				measure.chord = chord.chord;
				Notes[] chordNotes = chord.notes;
				// Intersect keeps the distinct chord notes in chord order; for level 1 and SolM,
				// {Sol,Si,Re} with {Do,Sol} leaves only Sol, while DoM gives Do or Sol. An empty
				// result makes the indexing below throw.
				List<Notes> commonNotes = chordNotes.Intersect (notes).ToList ();
				int index = random.Next (0, commonNotes.Count ());
				measure.note = commonNotes[index];
				measures.Add(measure);
			}
			// The closing measure is always built from finalChord, which must be set before this
			// call.
			measures.Add (this.generateFinalChord (notes));

			return new Melody (measures);
		}

		private Measure generateFinalChord (Notes[] notes)
		{
			Measure ret = new Measure ();
			ret.chord = finalChord.chord;
			Notes[] chordNotes = finalChord.notes;
			List<Notes> commonNotes = chordNotes.Intersect (notes).ToList ();
			int index = random.Next (0, commonNotes.Count ());
			ret.note = commonNotes[index];
			return ret;
		}

		private void generateChords ()
		{
			Chord chord;
			chord = new Chord(Chords.DoM, new Notes[] { Notes.Do, Notes.Mi, Notes.Sol });
			chords.Add (Chords.DoM, chord);
			chord = new Chord(Chords.SolM, new Notes[] { Notes.Sol, Notes.Si, Notes.Re });
			chords.Add (Chords.SolM, chord);

			chord = new Chord(Chords.Rem, new Notes[] { Notes.Re, Notes.Fa, Notes.La });
			chords.Add (Chords.Rem, chord);
			chord = new Chord(Chords.Mim, new Notes[] { Notes.Mi, Notes.Sol, Notes.Si });
			chords.Add (Chords.Mim, chord);
			chord = new Chord(Chords.FaM, new Notes[] { Notes.Fa, Notes.La, Notes.Do });
			chords.Add (Chords.FaM, chord);
			chord = new Chord(Chords.Lam, new Notes[] { Notes.La, Notes.Do, Notes.Mi });
			chords.Add (Chords.Lam, chord);
			// The final chord has the same notes as DoM but its own enum value, and it is kept out
			// of the chords table.
			finalChord = new Chord(Chords.DoFinal, new Notes[] { Notes.Do, Notes.Mi, Notes.Sol });
		}
		/// <summary>
		/// Each level adds to the previous level's chords and notes; level 6 keeps level 5's chords
		/// and only adds Si, which only SolM and Mim contain.
		/// </summary>
		private void generateLevels(){
			//Level 1;
			List<Chord> lvl1Chords = new List<Chord> () {
				chords[Chords.DoM], chords[Chords.SolM]
			};
			List<Notes> lvl1Notes = new List<Notes> () {
				Notes.Do, Notes.Sol
			};
			Level lvl1 = new Level (lvl1Chords, lvl1Notes.ToArray ());
			levels.Add (1, lvl1);
			List<Chord> lvl2Chords = new List<Chord> () {
				chords[Chords.DoM], chords[Chords.SolM], chords[Chords.FaM]
			};
			List<Notes> lvl2Notes = new List<Notes> () {
				Notes.Do, Notes.Sol, Notes.Fa
			};
			Level lvl2 = new Level (lvl2Chords, lvl2Notes.ToArray ());
			levels.Add (2, lvl2);

			List<Chord> lvl3Chords = new List<Chord> () {
				chords[Chords.DoM], chords[Chords.SolM], chords[Chords.FaM], chords[Chords.Lam]
			};
			List<Notes> lvl3Notes = new List<Notes> () {
				Notes.Do, Notes.Sol, Notes.Fa, Notes.La
			};
			Level lvl3 = new Level (lvl3Chords, lvl3Notes.ToArray ());
			levels.Add (3, lvl3);

			List<Chord> lvl4Chords = new List<Chord> () {
				chords[Chords.DoM], chords[Chords.SolM], chords[Chords.FaM], chords[Chords.Lam], chords[Chords.Rem]
			};
			List<Notes> lvl4Notes = new List<Notes> () {
				Notes.Do, Notes.Sol, Notes.Fa, Notes.La, Notes.Re
			};
			Level lvl4 = new Level (lvl4Chords, lvl4Notes.ToArray ());
			levels.Add (4, lvl4);

			List<Chord> lvl5Chords = new List<Chord> () {
				chords[Chords.DoM], chords[Chords.SolM], chords[Chords.FaM], chords[Chords.Lam], chords[Chords.Rem], chords[Chords.Mim]
			};
			List<Notes> lvl5Notes = new List<Notes> () {
				Notes.Do, Notes.Sol, Notes.Fa, Notes.La, Notes.Re, Notes.Mi
			};
			Level lvl5 = new Level (lvl5Chords, lvl5Notes.ToArray ());
			levels.Add (5, lvl5);

			List<Chord> lvl6Chords = new List<Chord> () {
				chords[Chords.DoM], chords[Chords.SolM], chords[Chords.FaM], chords[Chords.Lam], chords[Chords.Rem], chords[Chords.Mim]
			};
			List<Notes> lvl6Notes = new List<Notes> () {
				Notes.Do, Notes.Sol, Notes.Fa, Notes.La, Notes.Re, Notes.Mi, Notes.Si
			};
			Level lvl6 = new Level (lvl6Chords, lvl6Notes.ToArray ());
			levels.Add (6, lvl6);
		}
		/// <summary>
		/// The setters store the caller's dictionaries by reference, so later changes made by the
		/// caller show up here.
		/// </summary>
		public void setChords(Dictionary<Chords, Chord> chords) {
			this.chords = chords;
		}
		public void setLevels(Dictionary<int, Level> levels) {
			this.levels = levels;
		}
		public Dictionary<int, Level> getLevels() {
			return this.levels;
		}
		public Dictionary<Chords, Chord> getChords() {
			return this.chords;
		}
		public void setFinalChord(Chord finalChord) {
			this.finalChord = finalChord;
		}

	}
}
