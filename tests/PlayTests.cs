using UnityEngine;
using Xunit;

// The game as it is played: through the example's scenes, clicking on screen points and running frames as the example does.
public class PlayTests {
	const string onepiece = "4|-2,0,0|-1,-1,0|-1,0,0|-1,1,0|1|-1,-1,0^8|-1,1,0^8|10|-0.6873152~-0.7253622~0.03804693";
	static readonly Face piece = Face.Deserialize("-1,-1,0^8");

	[Fact]
	public void TitleHighlightsAndNewGameStartsLevelOne() {
		Game.Start(0);
		Assert.Equal("New Game", Game.Texts());
		TitleOptions title = Engine.Find<TitleOptions>()[0];
		Assert.False(title.b_continue);
		Assert.Equal(Vector3.zero, title.b_newgame.transform.position);
		Material button = title.b_newgame.transform.GetChild(0).renderer.material;
		Engine.MovePointer(512, 384);
		Engine.Frame();
		Assert.Equal(TitleOptions.highlighted, button.color);
		Engine.MovePointer(100, 100);
		Engine.Frame();
		Assert.Equal(TitleOptions.normal, button.color);

		Game.Start(4);
		Assert.Equal("New Game\nContinue", Game.Texts());
		Example.Click(512, 461);
		Engine.Run(1);
		Assert.Equal("MainScene", Engine.scene);
		Assert.Equal(0, SaveManager.GetProgress());
		Assert.Equal("Level 1/6\nCollected 0/6", Game.Texts());
	}

	[Fact]
	public void ContinueStartsTheSavedLevel() {
		Game.Play(2);
		Assert.Equal("Level 3/6\nCollected 0/6", Game.Texts());
	}

	[Fact]
	public void ClickingAFaceWalksThereAndCollectsItsPiece() {
		Level level = Game.Play(0);
		Face start = level.playerface;
		Game.Click(Face.Deserialize("-2,0,0^9").Center());
		Engine.Run(1);
		Assert.Equal(start, level.playerface);

		GameObject pieceobject = level.collectable_obs.Find(o => o.GetComponent<Collectable>().face.ValueEquals(piece));
		Game.Click(piece.Center());
		Engine.Run(0.2f);
		Assert.Equal(Face.Deserialize("-1,0,0^8"), level.playerface);
		Engine.Run(0.2f);
		Assert.Equal(piece, level.playerface);
		Assert.Equal(piece.PushedCenter(), Engine.Find<Player>()[0].transform.position);
		Engine.Run(0.5f);
		Assert.InRange(pieceobject.transform.localScale.x, 0.01f, 0.5f);
		Engine.Run(0.5f);
		Assert.False(pieceobject);
		Assert.Equal("Level 1/6\nCollected 1/6", Game.Texts());
	}

	[Fact]
	public void StepsGoOverConvexEdgesAndIntoConcaveCorners() {
		Level level = Game.Play(0);
		Face convex = Face.Deserialize("-1,1,0^5");
		Game.Click(convex.Center());
		Engine.Run(0.5f);
		Assert.Equal(convex, level.playerface);

		level.Deserialize("2|-1,0,0|-1,1,0|1|-1,1,0^5|-1,0,0^0|10|0.70710677~-0~0.70710677");
		Game.Click(convex.Center());
		Engine.Run(0.5f);
		Assert.Equal(convex, level.playerface);
		Assert.Equal("Level 1/6\nCollected 1/1", Game.Texts());
	}

	[Fact]
	public void ADragTurnsTheCameraToTheNearestViewThatShowsThePlayer() {
		Level level = Game.Play(0);
		MouseOrbit mo = Engine.Find<MouseOrbit>()[0];
		Vector3 before = Camera.main.transform.forward;
		Example.Drag(900, 700, 700, 700);
		Assert.True(Vector3.Angle(before, Camera.main.transform.forward) > 30);
		Engine.Run(3.5f);
		Assert.Equal(MouseOrbit.CameraState.iso, mo.state);
		Assert.NotEqual(10, mo.targetview);
		Vector3 view = -DodecaData.vertices[mo.targetview];
		Assert.True(Vector3.Angle(view, Camera.main.transform.forward) < 0.1f);
		Assert.True(Vector3.Angle(DodecaData.SideNormal[level.playerface.side], view) > 95);
		foreach (GameObject o in level.collectable_obs) {
			Face f = o.GetComponent<Collectable>().face;
			Assert.Equal(Vector3.Angle(DodecaData.SideNormal[f.side], view) >= 95, o.renderer.enabled);
		}
	}

	[Fact]
	public void TheLastPieceCompletesTheLevelAndTheSixthEndsTheGame() {
		Level level = Game.Play(0);
		level.Deserialize(onepiece);
		Game.Click(piece.Center());
		Engine.Run(1.5f);
		Assert.Equal("Level 1/6\nCollected 1/1\nLevel complete!", Game.Texts());
		Assert.Equal(1, SaveManager.GetProgress());
		Engine.Run(2);
		Assert.Equal("Level 2/6\nCollected 0/6", Game.Texts());

		level = Game.Play(5);
		level.Deserialize(onepiece);
		Game.Click(piece.Center());
		Engine.Run(3.5f);
		Assert.Equal("EndingScene", Engine.scene);
		Assert.Equal(5, SaveManager.GetProgress());
	}

	[Fact]
	public void TheEndButtonGoesBackToTheTitle() {
		Game.Start(5);
		Engine.LoadScene("EndingScene");
		Example.Click(512, 384);
		Engine.Run(1);
		Assert.Equal("TitleScene", Engine.scene);
	}

	[Fact]
	public void QuitLeavesOnIPhoneAndIsRemovedElsewhere() {
		Game.Play(0);
		Assert.Empty(Engine.Find<QuitButton>());

		Game.Start(0);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Example.Click(512, 384);
		Engine.Run(1);
		Assert.Single(Engine.Find<QuitButton>());
		Example.Click(51, 38);
		Engine.Run(1);
		Assert.Equal("TitleScene", Engine.scene);
	}

	[Fact]
	public void ALevelsTextLoadsBackToTheSameLevelAndRegenKeepsItsPieces() {
		Level level = Game.Play(4);
		string text = level.Serialize();
		level.Deserialize(text);
		Engine.Frame();
		string again = level.Serialize();
		Assert.Equal(text.Substring(0, text.LastIndexOf('|')), again.Substring(0, again.LastIndexOf('|')));
		Vector3 up = Utility.DeserializeVector(text.Substring(text.LastIndexOf('|') + 1));
		Assert.True(Vector3.Angle(up, Utility.DeserializeVector(again.Substring(again.LastIndexOf('|') + 1))) < 0.01f);
		Assert.Equal(24, level.collectable_obs.Count);
		level.Regen();
		Assert.Equal(24, level.collectables.Count);
		Assert.Equal(24, level.collectable_obs.Count);
	}

	[Fact]
	public void RotateAboutTurnsAndScaleUpScalesThenDestroys() {
		Game.Start(0);
		GameObject o = new GameObject();
		o.AddComponent<RotateAbout>();
		ScaleUp s = o.AddComponent<ScaleUp>();
		s.target_scale = new Vector3(3, 3, 3);
		Engine.Run(0.5f);
		Assert.True(Vector3.Angle(Quaternion.AngleAxis(15, Vector3.up) * Vector3.forward, o.transform.forward) < 1);
		Assert.InRange(o.transform.localScale.x, 1.9f, 2.1f);
		Engine.Run(0.6f);
		Assert.False(o);
	}
}
