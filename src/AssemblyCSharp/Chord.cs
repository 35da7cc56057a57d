/*
 * Pairs a Chords value with the array of its notes.
 */
namespace AssemblyCSharp
{
	public class Chord
	{
		public Chords chord;
		public Notes[] notes;

		public Chord(Chords chord, Notes[] notes){
			this.chord = chord;
			this.notes = notes;
		}
	}
}
