using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the backing chord for each measure and cuts it off after one measure.
/// </summary>
public class BackgroundMusicMangerScript : MonoBehaviour {

	private AudioSource audioSource;
	private Dictionary<Chords, AudioClip> audioChordsDictionary = new Dictionary<Chords, AudioClip>();
	public AudioChords[] chords;
	public float MEASURE_TIME = 2000f;

	/// <summary>
	/// Duplicate chord entries in the inspector array throw here, because Dictionary.Add rejects
	/// repeated keys.
	/// </summary>
	void Awake(){
		this.audioSource = GetComponent<AudioSource> ();
		foreach(AudioChords element in chords){
			this.audioChordsDictionary.Add(element.chord, element.audio);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playMeasure(Measure measure){
		this.audioSource.Stop ();
		// Throws if the measure's chord has no clip assigned in the chords array.
		audioSource.clip = this.audioChordsDictionary [measure.chord];
		audioSource.Play ();

		if (measure.chord == Chords.DoFinal) {
			//if it is the final song, because it has so many dos, we need to keep it a little longer playing
			audioSource.SetScheduledEndTime (AudioSettings.dspTime + MEASURE_TIME * 2 / 1000);
		} else {
			audioSource.SetScheduledEndTime (AudioSettings.dspTime + MEASURE_TIME / 1000);
		}
	}



}
