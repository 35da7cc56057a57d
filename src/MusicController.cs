/*
 * Plays effect clips on the AudioSource found on the same object, and each play first stops
 * whatever that source was playing. Narration uses the separate narrationSource, so effects and
 * narration are stopped independently.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {

	public AudioClip introMusic;
	public AudioClip transmissionSound;
	public AudioClip winSound;
	public AudioClip longWinSound;
	public AudioClip loseSound;
	public AudioClip narration;

	private AudioSource audioSource;
	public AudioSource narrationSource;

	void Awake(){
		// Fetched in Awake so other scripts can call these methods from their own Start.
		this.audioSource = GetComponent<AudioSource> ();
	}
	// Update is called once per frame
	void Update () {
	
	}


	public void Stop(){
		this.audioSource.Stop ();
	}

	/// <summary>
	/// Stop, then a new clip, then Play starts the sound from the beginning even if the same clip
	/// was already playing.
	/// </summary>
	public void startTransmission(){
		this.audioSource.Stop ();
		this.audioSource.clip = transmissionSound;
		this.audioSource.Play ();
	}

	public void playGreat(){
		this.audioSource.Stop ();
		this.audioSource.clip = longWinSound;
		this.audioSource.Play ();
	}

	public void playGood(){
		this.audioSource.Stop ();
		this.audioSource.clip = winSound;
		this.audioSource.Play ();
	}

	public void playBad(){
		this.audioSource.Stop ();
		this.audioSource.clip = loseSound;
		this.audioSource.Play ();
	}
	public void playNarration(){
		
		// Stops the effect source only; narration plays on narrationSource.
		this.audioSource.Stop ();
		this.narrationSource.clip = narration;
		this.narrationSource.Play ();
	}

	public void stopNarration(){
		this.narrationSource.Stop ();
	}


}
