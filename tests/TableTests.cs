/*
 * Feeds the mappers and the generator small tables written in the tests, with no Scene or Engine.
 * It checks what they read, what they reject, the shape of random melodies and a note's timing in
 * milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// the chord and level tables, the melodies made from them and the notes' timing
public class TableTests
{
	private Dictionary<Chords, Chord> chords (string rows) {
		// The header row is put in front, so callers pass only the data rows.
		return new ChordHarmonyMapper ().mapChordsFromFile (new TextAsset ("Chord,Notes\n" + rows));
	}

	private Dictionary<int, Level> level (string text) {
		LevelMelodyMeasureMapper mapper = new LevelMelodyMeasureMapper ();
		// The level mapper is given its reference chords before it reads, in rows ending in CR LF.
		mapper.setReferenceChords (this.chords ("Do Mayor,Do-Mi-Sol\r\nSol Mayor,Sol-Si-Re"));
		return mapper.mapFromFile (new TextAsset (text));
	}

	[Fact]
	public void chordTableGivesEachChordWithItsNotes () {
		// A lowercase chord name, CR LF endings and a trailing line break are all read.
		Dictionary<Chords, Chord> table = this.chords ("Do Mayor,Do-Mi-Sol\r\nla menor,La-Do-Mi\r\n");
		Assert.Equal (new[] { Chords.DoM, Chords.Lam }, table.Keys);
		Assert.Equal (new[] { Notes.Do, Notes.Mi, Notes.Sol }, table[Chords.DoM].notes);
		Assert.Equal (new[] { Notes.La, Notes.Do, Notes.Mi }, table[Chords.Lam].notes);
	}

	[Fact]
	public void chordTableRejectsUnknownNamesAndRepeats () {
		Assert.Throws<ArgumentException> (() => this.chords ("Si Mayor,Si-Re-Fa"));
		Assert.Throws<ArgumentException> (() => this.chords ("Do Mayor,Do-Ut-Sol"));
		Assert.Throws<ArgumentException> (() => this.chords ("Do Mayor,Do-Mi-Sol\nDo Mayor,Do-Mi-Sol"));
	}

	[Fact]
	public void levelTableGivesTheLevelUnderItsNumber () {
		// The empty cell, the second Do and the repeated Sol Mayor are dropped. The level is
		// stored under 3, the number in its first row.
		Level read = this.level ("Level,3\r\nNotes,Do,,Do,Sol\r\nChords,Sol Mayor,Sol Mayor,Do Mayor\r\n")[3];
		Assert.Equal (new[] { Notes.Do, Notes.Sol }, read.notes);
		Assert.Equal (new[] { Chords.SolM, Chords.DoM }, read.chords.Select (chord => chord.chord));
		Assert.Equal (new[] { Notes.Sol, Notes.Si, Notes.Re }, read.chords[0].notes);
	}

	[Fact]
	public void levelTableRejectsLevelZeroAndUnknownNotes () {
		Assert.Throws<ArgumentNullException> (() => this.level ("Level,0\nNotes,Do\nChords,Do Mayor"));
		Assert.Throws<ArgumentException> (() => this.level ("Level,1\nNotes,Do,Ut\nChords,Do Mayor"));
	}

	[Fact]
	public void melodyHasFiveMeasuresOfTheLevelThenTheClosingChord () {
		Dictionary<int, Level> levels = this.level ("Level,1\nNotes,Do,Sol\nChords,Do Mayor,Sol Mayor");
		MusicGenerator generator = new MusicGenerator ();
		generator.setChords (this.chords ("Do Mayor,Do-Mi-Sol\nSol Mayor,Sol-Si-Re"));
		generator.setLevels (levels);
		generator.setFinalChord (new Chord (Chords.DoFinal, new[] { Notes.Do, Notes.Mi, Notes.Sol }));
		// Twenty draws are made because melodies are random. The closing note must lie in both
		// DoFinal's notes and the level's: Do, Mi, Sol against Do, Sol leaves Do or Sol.
		for (int i = 0; i < 20; i++) {
			List<Measure> measures = generator.getRandomMelody (1).measures;
			Assert.Equal (6, measures.Count);
			Assert.Equal (Chords.DoFinal, measures[5].chord);
			foreach (Measure measure in measures.Take (5)) {
				Chord chord = levels[1].chords.Single (c => c.chord == measure.chord);
				Assert.Contains (measure.note, chord.notes.Intersect (levels[1].notes));
			}
			Assert.Contains (measures[5].note, new[] { Notes.Do, Notes.Sol });
		}
		// Only level 1 was set, so asking for level 2 throws.
		Assert.Throws<KeyNotFoundException> (() => generator.getRandomMelody (2));
	}

	[Fact]
	public void noteTimeAndDurationAreInMilliseconds () {
		Note note = new Note (Notes.Do, 2, 4, 3);
		Assert.Equal (4500f, note.getSaneTime ());
		Assert.Equal (375f, note.getSaneDuaration ());
	}
}
