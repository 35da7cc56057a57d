/*
 * Wraps an ordered list of measures; the list is stored as passed, not copied.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class Melody
	{
		public List<Measure> measures;

		public Melody (List<Measure> measures)
		{
			this.measures = measures;
		}
	}
}
