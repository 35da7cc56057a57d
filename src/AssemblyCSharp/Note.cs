/*
 * Stores a note value with its position as measure and step, plus a duration in steps, and
 * converts these to milliseconds through SaneTime.
 */
namespace AssemblyCSharp
{
	public class Note
	{
		private Notes noteOfNotes;
		private int measure;
		private int step;
		private int duration;

		public Note (Notes noteOfNotes, int measure, int step, int duration)
		{
			this.noteOfNotes = noteOfNotes;
			this.measure = measure;
			this.step = step;
			this.duration = duration;
		}

		public Notes NoteOfNotes {
			get {
				return noteOfNotes;
			}
			set {
				noteOfNotes = value;
			}
		}

		public int Measure {
			get {
				return measure;
			}
			set {
				measure = value;
			}
		}

		public int Step {
			get {
				return step;
			}
			set {
				step = value;
			}
		}

		public int Duration {
			get {
				return duration;
			}
			set {
				duration = value;
			}
		}

		/// <summary>
		/// Start time in milliseconds; see SaneTime.fromNote for the scale.
		/// </summary>
		public float getSaneTime() {
			return SaneTime.fromNote (this);
		}
		/// <summary>
		/// Length in milliseconds, from Duration counted in steps.
		/// </summary>
		public float getSaneDuaration() {
			return SaneTime.getDuration (this);
		}

	}
}
