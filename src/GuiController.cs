using System;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// Shows the panels of a round: the intro, the transmission monitor, the running score and hint,
/// the result and the end of the game.
/// </summary>
public class GuiController : MonoBehaviour {

	public GameObject mainPanel;
	public GameObject introPanel;
	public GameObject monitor;
	public Text monitorText;
	public Text scoreText;
	public GameObject finalPanel;
	public Text finalText;
	public GameObject endGamePanel;
	public HintMonitorController hintMonitor;
	public MusicController musicController;
	// the ms that MainGameScriptRevolution waits for the transmission
	public float AWAITING_MUSIC_TIME = 6000f;

	public void goToIntro(){
		this.mainPanel.SetActive (false);
		this.introPanel.SetActive (true);
	}

	public void hideIntro(){
		this.introPanel.SetActive (false);
	}

	public void activeMonitor(bool active){
		this.monitor.SetActive (active);
	}

	public void writeOnMonitor(string message){
		this.monitorText.text = message;
	}

	//whole seconds left of the transmission
	public void updateMonitor(float timer){
		this.writeOnMonitor ("" + Math.Ceiling ((this.AWAITING_MUSIC_TIME - timer) / 1000));
	}

	public void updateGUI(Notes note, int correctNotes, int timesFailed){
		this.hintMonitor.ShowKey (note);
		this.scoreText.text = "Correct " + correctNotes + "  Fails " + timesFailed;
	}

	public void showFinalPanel(bool show, int correctNotes = 0, int timesFailed = 0){
		this.finalPanel.SetActive (show);
		// no hints while the result shows
		this.hintMonitor.turnOn (!show);
		if (show) {
			this.finalText.text = "Correct " + correctNotes + "  Fails " + timesFailed;
			this.hintMonitor.disableAllHints ();
			if (timesFailed == 0) {
				this.musicController.playGreat ();
			} else if (correctNotes > timesFailed) {
				this.musicController.playGood ();
			} else {
				this.musicController.playBad ();
			}
		}
	}

	public void showEndGamePanel(){
		this.endGamePanel.SetActive (true);
	}
}
