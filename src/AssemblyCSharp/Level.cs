/*
 * Holds one level's available chords and allowed notes.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class Level
	{
		public List<Chord> chords;
		public Notes[] notes;

		public Level(List<Chord> chords, Notes[] notes){
			this.chords = chords;
			this.notes = notes;
		}
	}
}
