using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Starts the game as the example does, with the tests' own saved progress, and clicks on world points through the screen.
public static class Game {
	public static void Start(int progress) {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "program-tests-prefs.txt");
		File.Delete(PlayerPrefs.path);
		if (progress > 0) {
			SaveManager.SetProgress(progress);
		}
		Application.platform = RuntimePlatform.LinuxPlayer;
		Scenes.Register();
		Engine.LoadScene("TitleScene");
		Engine.Run(1);
	}

	// From the title, New Game or Continue, into the level.
	public static Level Play(int progress) {
		Start(progress);
		Example.Click(512, progress > 0 ? 307 : 384);
		Engine.Run(2);
		return Engine.Find<Level>()[0];
	}

	public static void Click(Vector3 world) {
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Example.Click(s.x, s.y);
	}

	public static string Texts() {
		List<string> texts = new List<string>();
		foreach (TextMesh t in Engine.Find<TextMesh>()) {
			if (t.gameObject.activeInHierarchy) {
				texts.Add(t.text);
			}
		}
		return string.Join("\n", texts);
	}
}
