using System;
using UnityEngine;

// Plays Unity's part, headless: loads TitleScene and runs frames on the commands read from standard input, one a line:
// click X Y, drag X1 Y1 X2 Y2 (screen pixels, origin bottom left), wait S (seconds).
// After each line it prints the loaded scene's name and the text of each active TextMesh.
public static class Example {
	public static void Main() {
		Scenes.Register();
		Engine.LoadScene("TitleScene");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			float[] a = Array.ConvertAll(words[1..], float.Parse);
			if (words[0] == "click" && a.Length == 2) {
				Click(a[0], a[1]);
			} else if (words[0] == "drag" && a.Length == 4) {
				Drag(a[0], a[1], a[2], a[3]);
			} else if (words[0] == "wait" && a.Length == 1) {
				Engine.Run(a[0]);
			} else {
				Console.WriteLine("unknown command: " + line);
				continue;
			}
			Console.WriteLine(Engine.scene);
			foreach (TextMesh t in Engine.Find<TextMesh>()) {
				if (t.gameObject.activeInHierarchy) {
					Console.WriteLine("  " + t.text.Replace("\n", "\n  "));
				}
			}
		}
	}

	// The pointer moves there; button 0 goes down for a frame and up the next.
	public static void Click(float x, float y) {
		Engine.MovePointer(x, y);
		Engine.SetButton(true);
		Engine.Frame();
		Engine.SetButton(false);
		Engine.Frame();
	}

	// Presses at the first point, moves to the second 10 pixels a frame at the most, and releases.
	public static void Drag(float x1, float y1, float x2, float y2) {
		Engine.MovePointer(x1, y1);
		Engine.SetButton(true);
		Engine.Frame();
		int steps = (int)Math.Ceiling(Math.Max(Math.Abs(x2 - x1), Math.Abs(y2 - y1)) / 10);
		for (int i = 1; i <= steps; i++) {
			Engine.MovePointer(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Engine.Frame();
		}
		Engine.SetButton(false);
		Engine.Frame();
	}
}
