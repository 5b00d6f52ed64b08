using UnityEngine;

// The game's three scenes, built in code in their plainest form: the objects that the scripts look up or are wired to, the camera first.
public static class Scenes {
	public static void Register() {
		Engine.AddScene("TitleScene", TitleScene);
		Engine.AddScene("MainScene", MainScene);
		Engine.AddScene("EndingScene", EndingScene);
	}

	// New Game at screen (512, 461), Continue at (512, 307); New Game moves to (512, 384) when Continue is removed.
	static void TitleScene() {
		MakeCamera(5);
		Fade();
		TitleOptions options = new GameObject("Title").AddComponent<TitleOptions>();
		options.b_newgame = Button("New Game", new Vector3(0, 1, 0));
		options.b_continue = Button("Continue", new Vector3(0, -1, 0));
		options.touchnote = new GameObject("Touch note");
	}

	static void MainScene() {
		Camera cam = MakeCamera(10);
		MouseOrbit mo = cam.gameObject.AddComponent<MouseOrbit>();
		Fade();

		GameObject player = new GameObject("Player");
		player.AddComponent<Player>();
		player.AddComponent<MeshFilter>();
		player.AddComponent<MeshRenderer>();

		GameObject hud = new GameObject("HUD");
		hud.AddComponent<TextMesh>();
		hud.AddComponent<ScreenRelativePosition>();

		GameObject complete = new GameObject("Level complete");
		complete.AddComponent<TextMesh>().text = "Level complete!";
		complete.active = false;

		GameObject piece = new GameObject("Piece");
		piece.AddComponent<MeshFilter>();
		piece.AddComponent<MeshRenderer>();
		piece.AddComponent<PieceMask>();
		piece.AddComponent<Collectable>();
		Engine.MakeAsset(piece);

		GameObject levelobject = new GameObject("Level");
		levelobject.layer = 10;
		levelobject.AddComponent<MeshFilter>();
		levelobject.AddComponent<MeshRenderer>();
		levelobject.AddComponent<MeshCollider>();
		levelobject.AddComponent<Controller>().player = player;
		Level level = levelobject.AddComponent<Level>();
		level.text = hud;
		level.levelcompletetext = complete;
		level.collectableprefab = piece;

		mo.level = level;
		mo.target = levelobject.transform;
		mo.distance = 40;

		// At screen (51, 38), bottom left, moving with the camera.
		GameObject quit = Quad(cam.transform, new Vector3(-12, -9, 5), 2, 1.5f);
		quit.AddComponent<QuitButton>().level = level;
		quit.AddComponent<TextMesh>().text = "Quit";
	}

	// The end button at screen (512, 384).
	static void EndingScene() {
		MakeCamera(5);
		Fade();
		GameObject end = new GameObject("End");
		end.AddComponent<EndButton>();
		Quad(end.transform, Vector3.zero, 4, 1.5f).AddComponent<TextMesh>().text = "The End";
	}

	static Camera MakeCamera(float size) {
		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		cam.orthographicSize = size;
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	static void Fade() {
		GameObject fade = new GameObject("Fade");
		fade.AddComponent<MeshRenderer>();
		fade.AddComponent<FadeAndLoadLevel>();
	}

	static GameObject Button(string label, Vector3 position) {
		GameObject button = new GameObject(label);
		button.transform.position = position;
		button.AddComponent<TextMesh>().text = label;
		Quad(button.transform, Vector3.zero, 4, 1.5f);
		return button;
	}

	// A layer-8 collider quad with a renderer, width by height in its parent's x and y.
	static GameObject Quad(Transform parent, Vector3 position, float width, float height) {
		GameObject quad = new GameObject("Quad");
		quad.layer = 8;
		quad.transform.parent = parent;
		quad.transform.localPosition = position;
		quad.transform.localRotation = Quaternion.identity;
		MeshData md = new MeshData();
		md.AddQuad(new Vector3(-width / 2, -height / 2, 0), new Vector3(-width / 2, height / 2, 0), new Vector3(width / 2, height / 2, 0), new Vector3(width / 2, -height / 2, 0));
		quad.AddComponent<MeshCollider>().sharedMesh = md.BuildSingleMesh_Dangerous(false, false);
		quad.AddComponent<MeshRenderer>();
		return quad;
	}
}
