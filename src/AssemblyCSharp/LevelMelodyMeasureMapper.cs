/*
 * Reads one level CSV and builds a single Level from it, keyed by its level number. The file is
 * read by position: the first line gives the level number, the second the allowed notes and the
 * third the available chords, each after an optional leading column that is dropped. Chord names
 * are resolved through the dictionary passed to setReferenceChords, so that call must come before
 * mapFromFile. If the level number is 0 or either list ends up empty, the method throws, so a
 * returned dictionary holds exactly one entry.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	
	public class LevelMelodyMeasureMapper : MonoBehaviour
	{	
		public TextAsset csvLevelFile;

		public bool hasHeader = true;
		/// <summary>
		/// Reference Chord objects used by buildChordList; if setReferenceChords has not been
		/// called, reading the chord row throws NullReferenceException.
		/// </summary>
		private Dictionary<Chords, Chord> chords;
		private char lineSeperater = '\n';
		private char fieldSeperator = ',';
		public static int LEVEL_NUMBER_ROW = 1;
		public static int ALLOWED_NOTES_ROW = 2;
		public static int AVAILABLE_CHORDS_ROW = 3;


		/// <summary>
		/// Keys are upper-case; normalizeString upper-cases each field before lookup.
		/// </summary>
		private Dictionary<string, Notes> noteNameReference = new Dictionary<string, Notes>{
			{ "DO", Notes.Do },
			{ "RE", Notes.Re },
			{ "MI", Notes.Mi },
			{ "FA", Notes.Fa },
			{ "SOL", Notes.Sol },
			{ "LA", Notes.La },
			{ "SI", Notes.Si }
		};

		private Dictionary<String, Chords> chordNameReference = new Dictionary<string, Chords> {
			{ "DO MAYOR", Chords.DoM },
			{ "RE MENOR", Chords.Rem },
			{ "MI MENOR", Chords.Mim },
			{ "FA MAYOR", Chords.FaM },
			{ "SOL MAYOR", Chords.SolM },
			{ "LA MENOR", Chords.Lam }
		};

		//return a dictionary of Key (int) -> Level (notes and cords)
		public Dictionary<int,Level> map(){
			return this.mapFromFile (this.csvLevelFile);
		}
			
		/// <summary>
		/// Lines after the third are split but not used.
		/// </summary>
		public Dictionary<int,Level> mapFromFile (TextAsset csvFile){
			Dictionary<int, Level> levelMap = new Dictionary<int, Level> ();
			int levelNumber = 0;
			Notes[] notes = null;
			List<Chord> chords = null;

			string[] lines = csvFile.text.Split (this.lineSeperater);
			int lineIndex = 0;
			foreach(string rawCsvDataLine in lines){
				// hasHeader means a leading label column on every line, not a header row: with it
				// set, the line "x,3" leaves just "3".
				List<string> dataRow = new List<string>(rawCsvDataLine.Split (this.fieldSeperator));
				//we don't want the user name, so we'll remove it
				if(this.hasHeader){
					dataRow.RemoveAt (0);
				}
				// Empty fields and exact repeats are dropped before normalizing, so "do" and "DO"
				// both survive and yield Do twice. A lone "\r" field left by a trailing comma is
				// not empty, normalizes to "" and throws.
				dataRow = dataRow.Where (s => !string.IsNullOrEmpty(s)).Distinct ().ToList();//remove empty
				switch(lineIndex){
				case 0:
					levelNumber = this.buildLevelNumber (dataRow);
					break;
				case 1:
					notes = this.buildNotesList (dataRow);
					break;
				case 2:

					chords = this.buildChordList (dataRow);
					break;
				
				}
				lineIndex ++;
			}

			Level level = null;
			// Example: level 2, notes DO,MI and chords DO MAYOR give {2: Level}; a level of 0 or a
			// notes or chords row with no usable fields throws ArgumentNullException.
			if (levelNumber != 0 && chords != null && notes != null && notes.Count() > 0 && chords.Count () > 0) {
				level = new Level (chords, notes);
			}
			else{
				throw new System.ArgumentNullException("Something went wrong parsing the csv. Lvl: "+levelNumber+", chords: "+chords+" ,notes : "+notes);
			}
			if(level != null){
				levelMap.Add (levelNumber, level);
			}

			return levelMap;

		}

		#region DataBuilding

		/// <summary>
		/// Int32.Parse accepts a trailing \r as whitespace, so "3\r" gives 3; a non-number throws
		/// FormatException and an empty row throws ArgumentOutOfRangeException.
		/// </summary>
		private int buildLevelNumber(List<string> data){
			return Int32.Parse (data [0]);
		}

		private Notes[] buildNotesList (List<string> dataRow){
			List<Notes> notesList = new List<Notes> ();
			foreach (string rawData in dataRow) {
				string noteName = normalizeString (rawData);

				if (this.noteNameReference.ContainsKey (noteName)) {
					notesList.Add(this.noteNameReference[noteName]);
				} else {
					throw new System.ArgumentException("There is no note with name: "+noteName);
				}

			}
			return notesList.ToArray ();
		}

		/// <summary>
		/// Adds the Chord instances held by the reference dictionary, so a chord listed twice
		/// appears twice as the same object; a known name missing from that dictionary throws
		/// KeyNotFoundException.
		/// </summary>
		private List<Chord> buildChordList(List<string> dataRow){
			List<Chord> chordList = new List<Chord> ();
			foreach(string rawData in dataRow){
				string chordName = normalizeString(rawData);
				if (this.chordNameReference.ContainsKey (chordName)) {
					chordList.Add(this.chords[this.chordNameReference[chordName]]);
				}else{
					throw new System.ArgumentException("There is no chord with name: "+chordName);
				}
			}
			return chordList;
		}

		#endregion
		/// <summary>
		/// Only replaces the asset read by map.
		/// </summary>
		public void setCsvFile(TextAsset file){
			this.csvLevelFile = file;
		}

		public void setReferenceChords(Dictionary<Chords, Chord> chords){
			this.chords = chords;
		}

		/// <summary>
		/// Upper-cases and removes \r so the last field of a CRLF line still matches, e.g. "sol\r"
		/// becomes "SOL".
		/// </summary>
		private string normalizeString(string data){
			//allcaps
			//replace \r Character
			return data.ToUpper().Replace("\r","");
		}
	
	}
}
