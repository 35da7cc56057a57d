/*
 * Lights one hint object for a note, mapping Do through Si onto A, S, D, F, G, H and J in that
 * order, after switching all of them off. ShowKey obeys the isAvailable switch set by turnOn,
 * while calling turnOnKey directly ignores it.
 */
using UnityEngine;
using AssemblyCSharp;

public class HintMonitorController : MonoBehaviour {

	public GameObject A;
	public GameObject S;
	public GameObject D;
	public GameObject F;
	public GameObject G;
	public GameObject H;
	public GameObject J;
	public bool isAvailable = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowKey(Notes note){
		if (this.isAvailable) {
			this.turnOnKey (note);
		}
	}

	public void turnOnKey(Notes note){
		this.disableAllHints ();
		
		// A note with no case here, such as Notes.NONE, leaves every hint off.
		switch (note) {
		case Notes.Do:
			this.A.SetActive (true);
			break;
		case Notes.Re:
			this.S.SetActive (true);
			break;
		case Notes.Mi:
			this.D.SetActive (true);
			break;
		case Notes.Fa:
			this.F.SetActive (true);
			break;
		case Notes.Sol:
			this.G.SetActive (true);
			break;
		case Notes.La:
			this.H.SetActive (true);
			break;
		case Notes.Si:
			this.J.SetActive (true);	
			break;
		}
	}

	public void disableAllHints(){
		this.A.SetActive (false);
		this.S.SetActive (false);
		this.D.SetActive (false);
		this.F.SetActive (false);
		this.G.SetActive (false);
		this.H.SetActive (false);
		this.J.SetActive (false);
	}

	/// <summary>
	/// Only gates ShowKey; hints already lit stay on.
	/// </summary>
	public void turnOn(bool signal){
		this.isAvailable = signal;
	}
}
