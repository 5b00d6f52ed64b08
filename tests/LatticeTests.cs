using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LatticeTests {
	static IEnumerable<Coord> Cells() {
		for (int x = -3; x <= 3; x++) {
			for (int y = -3; y <= 3; y++) {
				for (int z = -2; z <= 2; z++) {
					yield return new Coord(x, y, z);
				}
			}
		}
	}

	[Fact]
	public void FromVector3InvertsToVector3AndFindsTheNearestCentre() {
		foreach (Coord c in Cells()) {
			Assert.Equal(c, Coord.FromVector3(c.ToVector3()));
		}
		Assert.Equal(Vector3.zero, new Coord(-1, 0, 0).ToVector3());
		for (float x = -3; x <= 3; x += 0.7f) {
			for (float y = -3; y <= 3; y += 0.9f) {
				for (float z = -3; z <= 3; z += 1.1f) {
					Vector3 p = new Vector3(x, y, z);
					Coord c = Coord.FromVector3(p);
					foreach (Coord n in c.Neighbourhood()) {
						Assert.True(Vector3.Distance(p, c.ToVector3()) <= Vector3.Distance(p, n.ToVector3()) + 1e-4f);
					}
				}
			}
		}
	}

	[Fact]
	public void TranslateCrossesAFaceAndBack() {
		Assert.Equal(new Coord(0, 1, -1), new Coord(-1, 0, 0).Translate(0));
		foreach (Coord c in Cells()) {
			for (int side = 0; side < 12; side++) {
				Coord b = c.Translate(side);
				Assert.Equal(2 * System.MathF.Sqrt(2), Vector3.Distance(c.ToVector3(), b.ToVector3()), 4);
				Assert.Equal(c, b.Translate(DodecaData.SideInverse[side]));
			}
		}
	}

	[Fact]
	public void VertexTouchingCellsAreTheSixAcrossTheFourEdgedVertices() {
		Coord c = new Coord(1, 0, -1);
		Coord[] cells = c.VertexTouchingNeighbourhood();
		Assert.Equal(6, new HashSet<Coord>(cells).Count);
		foreach (Coord v in cells) {
			Assert.Equal(4, Vector3.Distance(c.ToVector3(), v.ToVector3()), 4);
			Assert.DoesNotContain(v, c.Neighbourhood());
		}
		List<Coord> points = new List<Coord> {c, c.Translate(3), cells[0]};
		Assert.Equal(new[] {c.Translate(3), cells[0]}, Level.VertexConnectedNeighboursOf(c, points));
	}

	[Fact]
	public void LevelsKeepOnlyTheirUnblockedFaces() {
		int[] counts = new int[LevelData.LevelDats.Length];
		for (int l = 0; l < counts.Length; l++) {
			string[] dat = LevelData.LevelDats[l].Split('|');
			List<Coord> points = new List<Coord>();
			for (int i = 1; i <= int.Parse(dat[0]); i++) {
				points.Add(Coord.Deserialize(dat[i]));
			}
			List<Dodeca> dodecas = points.ConvertAll(c => new Dodeca(c));
			Level.CullEmptyDodecas(dodecas, points);
			Level.CullBlockedFaces(dodecas, points);
			foreach (Dodeca d in dodecas) {
				counts[l] += d.faces.Count;
			}
		}
		Assert.Equal(new[] {38, 110, 60, 104, 164, 170}, counts);

		List<Coord> ball = new List<Coord> {new Coord(0, 0, 0)};
		ball.AddRange(ball[0].Neighbourhood());
		List<Dodeca> cells = ball.ConvertAll(c => new Dodeca(c));
		Level.CullEmptyDodecas(cells, ball);
		Assert.Equal(12, cells.Count);
	}

	[Fact]
	public void DistanceFromLineIsToTheLineThroughBothPoints() {
		Assert.Equal(1, new Vector3(0, 3, 0).DistanceFromLine(new Vector3(0, 2, 0), new Vector3(1, 2, 0)), 4);
	}
}
