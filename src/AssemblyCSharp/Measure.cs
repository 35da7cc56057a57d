/*
 * Holds one chord and one note of that chord as a single melody step.
 */
namespace AssemblyCSharp
{
	public class Measure
	{
		public Measure ()
		{

		}

		public Chords chord;
		public Notes note;
	}
}
