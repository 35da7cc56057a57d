/*
 * Turns a note's measure, step and duration into milliseconds.
 */
namespace AssemblyCSharp
{
	public class SaneTime
	{
		public static int BPM = 120;
		public static int STEPS_PER_MEASURE = 16;
		public static int BEATS_PER_MEASURE = 4;

		public SaneTime ()
		{

		}

		public static float fromNote(Note note) {
			float time = 0;
			float factor = 1/2f;
			// Each measure adds 0.5*4*1000 = 2000 ms and each step adds 125 ms, so measure 1, step
			// 4 starts at 2500 ms.
			time+= note.Measure*factor*BEATS_PER_MEASURE*1000;
			time+= note.Step*factor*BEATS_PER_MEASURE*1000/STEPS_PER_MEASURE;
			return time;
		}

		public static float getDuration(Note note) {
			float factor = 1/2f;
			return factor*note.Duration*BEATS_PER_MEASURE*1000/STEPS_PER_MEASURE;
		}


	}
}
