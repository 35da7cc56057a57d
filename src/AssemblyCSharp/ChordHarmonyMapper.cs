/*
 * Reads a CSV text asset whose rows give a chord name and a dash-separated list of note names, and
 * turns it into a dictionary from Chords to Chord objects. mapChordsFromFile splits the text into
 * lines and fields, buildChordFromListOfAttributes upper-cases the names and looks up the chord,
 * and buildNotesFromList converts each note through buildNotesFromRawName. Unknown chord or note
 * names throw ArgumentException, and a repeated chord throws when added to the dictionary, so one
 * bad row stops the whole load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ChordHarmonyMapper : MonoBehaviour
	{	
		public TextAsset chordHarmonyCSV;

		public bool hasRowHeader = true;
		private char lineSeperater = '\n';
		private char fieldSeperator = ',';
		private int CHORD_NAME_COL = 0;
		private int COOL_NOTES_COL = 1;
		private char COOL_NOTE_SEPARATOR = '-';

		/// <summary>
		/// Keys are upper-case because every note field is upper-cased before lookup, so a
		/// lower-case key here would never match.
		/// </summary>
		private Dictionary<String, Notes> noteNameReference = new Dictionary<string, Notes> {
			{ "DO", Notes.Do },
			{ "RE", Notes.Re },
			{ "MI", Notes.Mi },
			{ "FA", Notes.Fa },
			{ "SOL", Notes.Sol },
			{ "LA", Notes.La },
			{ "SI", Notes.Si }
		};

		/// <summary>
		/// Keys contain exactly one space, so "Do mayor" matches but "DO  MAYOR" with two spaces
		/// throws.
		/// </summary>
		private Dictionary<String, Chords> chordNameReference = new Dictionary<string, Chords> {
			{ "DO MAYOR", Chords.DoM },
			{ "RE MENOR", Chords.Rem },
			{ "MI MENOR", Chords.Mim },
			{ "FA MAYOR", Chords.FaM },
			{ "SOL MAYOR", Chords.SolM },
			{ "LA MENOR", Chords.Lam }
		};
			

		public Dictionary<Chords, Chord> mapChordsFromFile(TextAsset csvFile){
			Dictionary<Chords, Chord> finalDictionary = new Dictionary<Chords, Chord> ();
			String[] lines = csvFile.text.Split (this.lineSeperater);
			// lineIndex is only incremented when the header is skipped, so it serves just to spot
			// the first line.
			int lineIndex = 0;
			foreach(String rawCsvDataLine in lines){
				//skipping headers
				if(this.hasRowHeader && lineIndex == 0){
					lineIndex ++;
					continue;
				}
				//skipping blank lines, like the one after a final newline
				if(String.IsNullOrWhiteSpace (rawCsvDataLine)){
					continue;
				}
				// Fields are split on every comma with no quote handling.
				List<string> dataRow = new List<string> (rawCsvDataLine.Split (this.fieldSeperator));

				Chord chordDto = this.buildChordFromListOfAttributes (dataRow);
				if (chordDto != null) {
					// Dictionary.Add throws ArgumentException if two rows name the same chord.
					finalDictionary.Add (chordDto.chord, chordDto);
				}
			}
			return finalDictionary;
		}

		/// <summary>
		/// Parses the asset set in the inspector or through setCsvFile.
		/// </summary>
		public Dictionary<Chords, Chord> map(){
			return this.mapChordsFromFile (this.chordHarmonyCSV);
		}

		/// <summary>
		/// Column 0 is the chord name and column 1 the notes: "Do mayor,do-mi-sol\r" splits into
		/// "DO MAYOR" and DO, MI, "SOL\r", giving Chords.DoM with Do, Mi, Sol once the \r is
		/// stripped. Extra columns are ignored; a row with fewer than two fields throws
		/// ArgumentOutOfRangeException from the list indexer.
		/// </summary>
		private Chord buildChordFromListOfAttributes(List<string> attributes){
			String rawChordName = attributes [this.CHORD_NAME_COL].ToUpper();
			List<string> coolNotesRaw = new List<string>(attributes [this.COOL_NOTES_COL].Split (this.COOL_NOTE_SEPARATOR));
			//makes upper case
			coolNotesRaw = coolNotesRaw.ConvertAll (noteName => noteName.ToUpper ());
			if (this.chordNameReference.ContainsKey(rawChordName)) {
				Notes[] coolNotes = buildNotesFromList (coolNotesRaw);
				Chords chord = this.chordNameReference [rawChordName];

				Chord chordDto = new Chord (chord, coolNotes);
				return chordDto;
			} else {
				throw new System.ArgumentException("There is no chord with " + rawChordName + " as a name");
			}

		}

		/// <summary>
		/// Only \r is removed; surrounding spaces stay, so " MI" finds no key and throws.
		/// </summary>
		private Notes buildNotesFromRawName(string rawNoteName){
			//some csv's parses return a special char in the last position, like \r, we don't wanna that :D
			rawNoteName = rawNoteName.Replace("\r","");
			if (this.noteNameReference.ContainsKey (rawNoteName)) {
				return this.noteNameReference [rawNoteName];
			} else {
				throw new System.ArgumentException ("There is no note with "+rawNoteName+" as a name");
			}

		}

		/// <summary>
		/// Order and duplicates from the CSV are kept, and an empty notes field splits into one
		/// empty name, which throws.
		/// </summary>
		private Notes[] buildNotesFromList(List<string> rawCoolNotes){
			List<Notes> notes = new List<Notes> ();
			foreach (string rawNoteName in rawCoolNotes) {
				notes.Add(buildNotesFromRawName (rawNoteName));
			}
			return notes.ToArray ();
		}

		/// <summary>
		/// Only replaces the asset read by map; nothing is parsed here.
		/// </summary>
		public void setCsvFile(TextAsset file){
			this.chordHarmonyCSV = file;
		}

	}
}
