using UnityEngine;

public struct Coord {

	public readonly int x, y, z;

	public Coord(int _x, int _y, int _z) {
		x = _x;
		y = _y;
		z = _z;
	}

	// The cell's centre: cells sit on a face-centred cubic lattice, with the offsets that Face.QuadPoints adds.
	public Vector3 ToVector3() {
		return new Vector3(2 * x + (y % 2 == 0 ? 2 : 0), 2 * y, 4 * z + (x % 2 == 0 ? 2 : 0));
	}

	// The cell whose centre is nearest to v. Halved, the centres are the integer points with an even sum.
	public static Coord FromVector3(Vector3 v) {
		float[] h = {v.x / 2, v.y / 2, v.z / 2};
		int[] r = new int[3];
		int farthest = 0;
		for (int i = 0; i < 3; i++) {
			r[i] = Mathf.RoundToInt(h[i]);
			if (Mathf.Abs(h[i] - r[i]) > Mathf.Abs(h[farthest] - r[farthest])) {
				farthest = i;
			}
		}
		if ((r[0] + r[1] + r[2]) % 2 != 0) {
			r[farthest] += h[farthest] > r[farthest] ? 1 : -1;
		}
		int _y = r[1];
		int _x = r[0] - (_y % 2 == 0 ? 1 : 0);
		int _z = (r[2] - (_x % 2 == 0 ? 1 : 0)) / 2;
		return new Coord(_x, _y, _z);
	}

	// The cell across the face on that side.
	public Coord Translate(int side) {
		return FromVector3(ToVector3() + 2 * DodecaData.SideNormal[side]);
	}

	public Coord[] Neighbourhood() {
		Coord[] result = new Coord[12];
		for (int i = 0; i < 12; i++) {
			result[i] = Translate(i);
		}
		return result;
	}

	// The cells that meet this one only at a four-edged vertex.
	public Coord[] VertexTouchingNeighbourhood() {
		int[] dirs = DodecaData.vertexneighbourdirs;
		Coord[] result = new Coord[dirs.Length];
		for (int i = 0; i < dirs.Length; i++) {
			result[i] = FromVector3(ToVector3() + 2 * DodecaData.vertices[dirs[i]]);
		}
		return result;
	}

	public string Serialize() {
		return x + "," + y + "," + z;
	}

	public static Coord Deserialize(string s) {
		string[] pos = s.Split(',');
		return new Coord(int.Parse(pos[0]), int.Parse(pos[1]), int.Parse(pos[2]));
	}

	public bool ValueEquals(Coord other) {
		return x == other.x && y == other.y && z == other.z;
	}

	public string Print() {
		return Serialize();
	}
}
