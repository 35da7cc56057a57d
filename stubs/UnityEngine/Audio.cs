// stands in for the Unity engine: a speaker that prints the clips it starts
using System;

namespace UnityEngine
{
	public class AudioSource : Component
	{
		public AudioClip clip;
		private bool playing = false;
		private double endTime;

		public bool isPlaying {
			get { return this.playing && AudioSettings.dspTime < this.endTime; }
		}

		// as in Unity, a source with no clip plays nothing
		public void Play () {
			if (this.clip == null) {
				return;
			}
			this.playing = true;
			this.endTime = double.PositiveInfinity;
			Console.WriteLine (this.gameObject.name + " plays " + this.clip.name);
		}

		public void Stop () {
			this.playing = false;
		}

		public void SetScheduledEndTime (double time) {
			this.endTime = time;
		}
	}

	public static class AudioSettings
	{
		// seconds, advancing with the frames run
		public static double dspTime { get; internal set; }
	}
}
