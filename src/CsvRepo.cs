/*
 * Loads all music data in Awake: chords from one CSV, then each level CSV mapped against those
 * chords and merged into one dictionary keyed by level number, plus a fixed final chord. The chord
 * map must reach the level mapper before levels are built.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class CsvRepo : MonoBehaviour
{
	public TextAsset[] levelsCsv;
	public TextAsset chordsCsv;

	public Dictionary<Chords, Chord> chords;
	public Dictionary<int, Level> levels;
	public Chord finalChord;

	public ChordHarmonyMapper chordMapper;
	public LevelMelodyMeasureMapper levelMapper;
		
	void Awake () {
		this.chords = this.chordMapper.mapChordsFromFile (this.chordsCsv);
		this.levelMapper.setReferenceChords (this.chords);
		this.levels = buildLevelsFromList ();
		this.finalChord = buildFinalChord ();
	}

	private Dictionary<int, Level> buildLevelsFromList(){
		Dictionary<int, Level> levelsDictionary = new Dictionary<int, Level> ();

		foreach (TextAsset csv in levelsCsv) {
			
			Dictionary<int, Level> levelsFromCsv = levelMapper.mapFromFile (csv);
			// If two files give the same level number, the first one read wins: GroupBy keeps
			// encounter order and First picks the earlier entry.
			levelsDictionary = levelsDictionary.Concat (levelsFromCsv)
			.GroupBy (d => d.Key)
			.ToDictionary (d => d.Key, d => d.First().Value);
		}
		return levelsDictionary;
	}

	private Chord buildFinalChord(){
		// Built in code, not read from CSV: DoFinal with Do, Mi, Sol.
		return new Chord(Chords.DoFinal, new Notes[] { Notes.Do, Notes.Mi, Notes.Sol });
	}
}
