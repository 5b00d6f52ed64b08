using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MeshDataTests {
	static Mesh Build(MeshData md) {
		return md.BuildSingleMesh_Dangerous(false, false);
	}

	[Fact]
	public void AQuadIsTwoTrianglesWoundToFaceOut() {
		MeshData md = new MeshData();
		md.AddQuad(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 0, 1), new Vector3(0, 0, 1));
		Mesh m = Build(md);
		Assert.Equal(2, md.TriangleCount());
		Assert.Equal(new[] {0, 2, 1, 0, 3, 2}, m.triangles);
		Assert.Equal(new Vector2(1, 0), m.uv[2]);
		Assert.Equal(Vector3.up, m.normals[0]);

		Face f = new Face(new Coord(0, 0, 0), 1);
		md = new MeshData();
		md.AddQuad(f.QuadPoints());
		m = Build(md);
		Assert.True(Vector3.Angle(m.normals[0], DodecaData.SideNormal[1]) < 1);
		Assert.Equal(new Vector2(DodecaData.SideUV[1].x, DodecaData.SideUV[1].y), m.uv[0]);
	}

	[Fact]
	public void CubeFacesPointAwayFromTheCentreAndSidesCanBeHidden() {
		MeshData md = new MeshData();
		Vector3 centre = new Vector3(5, 1, -2);
		md.AddCube(centre, 2);
		Mesh m = Build(md);
		Assert.Equal(12, md.TriangleCount());
		for (int i = 0; i < m.vertices.Length; i++) {
			Assert.True(Vector3.Dot(m.normals[i], m.vertices[i] - centre) > 0);
		}
		md = new MeshData();
		md.AddCube(centre, 1, 1, 1, Vector2.zero, MeshData.CubeSide.Top | MeshData.CubeSide.Front);
		Assert.Equal(8, md.TriangleCount());
	}

	[Fact]
	public void GridsAndAppendOffsetTheirTriangles() {
		MeshData grid = new MeshData();
		Vector3[,] points = new Vector3[3, 4];
		for (int k = 0; k < 3; k++) {
			for (int l = 0; l < 4; l++) {
				points[k, l] = new Vector3(k, 0, l);
			}
		}
		grid.AddQuads(points, new Vector2[2, 2]);
		Assert.Equal(12, grid.TriangleCount());

		MeshData md = new MeshData();
		md.AddNormaledTri(Vector3.zero, Vector3.right, Vector3.up, Vector3.forward, Vector3.forward, Vector3.forward);
		md.Append(grid);
		Mesh m = Build(md);
		Assert.Equal(15, m.vertices.Length);
		Assert.Equal(new[] {3, 8, 4}, m.triangles[3..6]);
	}

	[Fact]
	public void ANewChunkStartsPast64500Vertices() {
		MeshData md = new MeshData();
		for (int i = 0; i < 16127; i++) {
			md.AddQuad(Vector3.zero, Vector3.right, Vector3.one, Vector3.up);
		}
		List<Mesh> meshes = md.BuildMesh(false, true);
		Assert.Equal(new[] {64504, 4}, meshes.ConvertAll(m => m.vertices.Length));
		Assert.Equal(64504, meshes[0].tangents.Length);

		MeshFilter mf = new GameObject().AddComponent<MeshFilter>();
		Mesh old = mf.sharedMesh = new Mesh();
		md.BuildSingleMesh(false, false, mf);
		Assert.False(old);
		Assert.Equal(64504, mf.sharedMesh.vertices.Length);

		MeshData full = new MeshData();
		for (int i = 0; i < 16000; i++) {
			full.AddQuad(Vector3.zero, Vector3.right, Vector3.one, Vector3.up);
		}
		full.AddQuads(new Vector3[40, 40], new Vector2[2, 2]);
		full.Append(md);
		Assert.Equal(new[] {64000, 1600, 64504, 4}, full.BuildMesh(false, false).ConvertAll(m => m.vertices.Length));
	}
}
