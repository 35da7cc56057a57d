/*
 * Defines the note and chord enumerations, Inspector-serializable pairings of each with an audio
 * clip, and a generic interface that produces a value.
 */
using System;
namespace AssemblyCSharp
{
	public enum Notes
	{
		Do, Re, Mi, Fa, Sol, La, Si, NONE
	}
	public enum Chords
	{
		DoM, Rem, Mim, FaM, SolM, Lam, DoFinal
	}
		
	[System.Serializable]
	public struct AudioChords
	{
		public Chords chord;
		public UnityEngine.AudioClip audio;
	}

	[System.Serializable]
	public struct AudioNotes
	{
		public Notes note;
		public UnityEngine.AudioClip audio;
	}


	public interface Mapper<T>
	{
		T map ();
	}
}
