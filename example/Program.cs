// plays the scene in a terminal: the engine's frames in real time, typed keys as presses and the scene's buttons as keys
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

Scene scene = new Scene ();
Console.WriteLine ("keys: a s d f g h j play Do Re Mi Fa Sol La Si; 1 Play, 2 Start playing, r Retry, n Next, c Credits, q quits");
Engine.start ();
Stopwatch clock = Stopwatch.StartNew ();
while (true) {
	string pressed = null;
	if (Console.KeyAvailable) {
		char key = Console.ReadKey (true).KeyChar;
		switch (key) {
		case 'q':
			return;
		case '1':
			scene.game.startIntro ();
			break;
		case '2':
			scene.game.startMusic ();
			break;
		case 'r':
			scene.game.startMelody ();
			break;
		case 'n':
			scene.game.startNextMelody ();
			break;
		case 'c':
			scene.game.toogleCredits ();
			break;
		default:
			if ("asdfghj".IndexOf (key) >= 0) {
				pressed = key.ToString ();
			}
			break;
		}
	}
	Thread.Sleep (16);
	float deltaTime = (float) clock.Elapsed.TotalSeconds;
	clock.Restart ();
	Engine.frame (deltaTime, pressed == null ? new string[0] : new string[] { pressed });
}
