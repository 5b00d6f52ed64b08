/*
 * Names one side (0–11 in DodecaData's order) of one cell and derives its geometry from
 * DodecaData. Centers are the cell position plus the side normal. Corners are the per-side vertex
 * indices plus a per-cell offset. Edge directions come either from neighbouring normals or from
 * corner midpoints. Serialize and Deserialize exchange it as "coord^side".
 */
using System.Collections.Generic;
using UnityEngine;

public struct Face {

	public readonly Coord coord;
	public readonly int side;
	
	public Face(Coord _coord, int _side) {
		coord = _coord;
		side = _side;
	}
	
	private static int[] indices = {3, 1, 2, 0};
	public string Serialize() {
		return coord.Serialize()+"^"+side;
	}
	
	/// <summary>
	/// Splits on '^' and takes parts 0 and 1, so the coord text must contain no '^'. A missing side
	/// part throws on the index, and a non-numeric one throws in int.Parse.
	/// </summary>
	public static Face Deserialize(string s) {
		string[] pos = s.Split('^');
		Coord c = Coord.Deserialize(pos[0]);
		int _s = int.Parse(pos[1]);
		return new Face(c, _s);
	}
	
	public bool ValueEquals(Face other) {
		return side == other.side && coord.ValueEquals(other.coord);
	}
	
	public string Print() {
		return "("+coord.Print()+" - "+side+")";
	}
	
	public Vector3 Center() {
		return coord.ToVector3() + DodecaData.SideNormal[side];
	}
	
	public Vector3 PushedCenter() {
		// 1.025 places the point 2.5% further out than Center(), just off the surface.
		return PushedCenter(1.025f);
	}
	
	public Vector3 PushedCenter(float f) {
		return coord.ToVector3() + DodecaData.SideNormal[side] * f;
	}
	
	public Coord NormalCoord() {
		return coord.Translate(side);
	}
	
	/// <summary>
	/// Removes each neighbour normal's component along this side's normal, then normalizes. For
	/// side 0 with neighbour 1, (0.99,0.99,0) minus half of (0,0.99,-0.99) gives
	/// (0.99,0.495,0.495), which normalizes to (0.816,0.408,0.408).
	/// </summary>
	public List<Vector3> EdgeDirs() {
		List<Vector3> edges = new List<Vector3>();
		int[] neighbours = DodecaData.NeighbouringDirs[side];
		foreach(int neighb in neighbours) {
			Vector3 v = DodecaData.SideNormal[neighb];
			Vector3 normcmp = DodecaData.SideNormal[side];
			Vector3 proj = v - Vector3.Project(v, normcmp);
			Vector3 norm = proj.normalized;
			edges.Add(norm);
		}
		return edges;
	}
	
	public List<Vector3> RealEdgeDirs() {
		List<Vector3> edges = new List<Vector3>();
		Vector3[] quadpoints = _QuadPointsOnly();
		Vector3 center = Center();
		for(int i = 0; i < 4; i++) {
			Vector3 v1 = quadpoints[indices[i]];
			Vector3 v2 = quadpoints[indices[(i+1)%4]];
			Vector3 midpoint = (v1+v2)/2;
			edges.Add(midpoint - center);
		}
		return edges;
	}
	
	private Vector3[] _QuadPointsOnly() {
		// For coord (1,2,0) the offset is (2,4,0), plus 2 on x because y is even, giving (4,4,0).
		// Negative odd values give -1 from %, so they count as odd.
		Vector3 localOffset = new Vector3(2 * coord.x, 2 * coord.y, 4 * coord.z);
		if(coord.x % 2 == 0) localOffset += new Vector3(0, 0, 2.0f);
		if(coord.y % 2 == 0) localOffset += new Vector3(2.0f, 0, 0);
		Vector3[] vertices = new Vector3[4];
		for(int i = 0; i < 4; i++) {
			int newindex = DodecaData.dodec_tris[side*4+i];
			vertices[i] = DodecaData.vertices[newindex] + localOffset;
		}
		return vertices;
	}
	
	public Vector3[] QuadPoints() {
		Vector3 localOffset = new Vector3(2 * coord.x, 2 * coord.y, 4 * coord.z);
		if(coord.x % 2 == 0) localOffset += new Vector3(0, 0, 2.0f);
		if(coord.y % 2 == 0) localOffset += new Vector3(2.0f, 0, 0);
		Vector3[] vertices = new Vector3[8];
		for(int i = 0; i < 4; i++) {
			int newindex = side * 4 + i;
			int other = DodecaData.dodec_tris[newindex];
			vertices[i] = DodecaData.vertices[other] + localOffset;
		}
		Vector3 v = DodecaData.SideUV[side];
		
		vertices[4] = v;
		vertices[5] = v;
		vertices[6] = v;
		vertices[7] = v;
		
		return vertices;
	}
}
