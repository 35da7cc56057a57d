/*
 * Unity component that maps notes to audio clips set in the Inspector and plays the clip for a
 * measure's note on its AudioSource.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
public class PianoManagerScript : MonoBehaviour
{
	private Dictionary<Notes, AudioClip> audioNotesDictionary = new Dictionary<Notes, AudioClip> ();

	[SerializeField]
	private AudioNotes[] notes;

	public float MEASURE_TIME = 2000;
	private AudioSource audioSource;

	public Dictionary<Notes, AudioClip> AudioNotesDictionary {
		get {
			return audioNotesDictionary;
		}
		set {
			audioNotesDictionary = value;
		}
	}

	void Awake ()
	{

		audioSource = GetComponent<AudioSource> ();

		foreach (AudioNotes note in notes) {
			// A note listed twice in the array makes Add throw, which stops the loop.
			audioNotesDictionary.Add (note.note, note.audio);
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void playMeasure (Measure measure)
	{
		audioSource.Stop ();
		print (measure.note);
		// A note with no clip, such as NONE if it is not listed, throws KeyNotFoundException here.
		audioSource.clip = AudioNotesDictionary [measure.note];
		audioSource.Play ();
		// dspTime is in seconds, MEASURE_TIME in milliseconds.
		audioSource.SetScheduledEndTime (AudioSettings.dspTime + MEASURE_TIME / 1000);
	}
}
