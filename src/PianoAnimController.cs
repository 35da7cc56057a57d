/*
 * Swaps each piano key sprite between its pressed and normal image as a, s, d, f, g, h and j go
 * down and up, the same key-to-note order that MainGameScriptRevolution reads. Input is polled
 * every frame apart from the game loop, so keys animate even when no melody is playing.
 */
using UnityEngine;

public class PianoAnimController : MonoBehaviour {


	public SpriteRenderer Do;
	public SpriteRenderer Re;
	public SpriteRenderer Mi;
	public SpriteRenderer Fa;
	public SpriteRenderer Sol;
	public SpriteRenderer La;
	public SpriteRenderer Si;
	public Sprite normalDo;
	public Sprite pressedDo;
	public Sprite normalRe;
	public Sprite pressedRe;
	public Sprite normalMi;
	public Sprite pressedMi;
	public Sprite normalFa;
	public Sprite pressedFa;
	public Sprite normalSol;
	public Sprite pressedSol;
	public Sprite normalLa;
	public Sprite pressedLa;
	public Sprite normalSi;
	public Sprite pressedSi;


	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Press checks run before release checks, so a key that goes down and up in the same frame
		// ends on its normal sprite.
		if (Input.GetKeyDown("a")){
			this.Do.sprite = this.pressedDo;
		}
		if (Input.GetKeyDown("s")){
			this.Re.sprite = this.pressedRe;
		}
		if (Input.GetKeyDown("d")){
			this.Mi.sprite = this.pressedMi;
		}
		if (Input.GetKeyDown("f")){
			this.Fa.sprite = this.pressedFa;
		}
		if (Input.GetKeyDown("g")){
			this.Sol.sprite = this.pressedSol;
		}
		if (Input.GetKeyDown("h")){
			this.La.sprite = this.pressedLa;
		}
		if (Input.GetKeyDown("j")){
			this.Si.sprite = this.pressedSi;
		}
		if (Input.GetKeyUp("a")){
			this.Do.sprite = this.normalDo;
		}
		if (Input.GetKeyUp("s")){
			this.Re.sprite = this.normalRe;
		}
		if (Input.GetKeyUp("d")){
			this.Mi.sprite = this.normalMi;
		}
		if (Input.GetKeyUp("f")){
			this.Fa.sprite = this.normalFa;
		}
		if (Input.GetKeyUp("g")){
			this.Sol.sprite = this.normalSol;
		}
		if (Input.GetKeyUp("h")){
			this.La.sprite = this.normalLa; 
		}
		if (Input.GetKeyUp("j")){
			this.Si.sprite = this.normalSi;
		}
	}
}
