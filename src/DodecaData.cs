/*
 * Static lookup tables for a rhombic dodecahedron cell. The 14 vertex positions are six on the
 * axes at distance 2 and eight at (±1,±1,±1), and dodec_projected_vertices gives a flat 2D layout
 * of the same 14 indices. The per-side tables cover 12 sides indexed 0–11. Face reads SideNormal,
 * NeighbouringDirs, dodec_tris, vertices and SideUV by side index. So every per-side table must
 * keep the same side order, and every per-vertex table the same vertex order.
 */
using UnityEngine;

/// <summary>
/// validviewdirs holds exactly the eight (±1,±1,±1) vertices, and vertexneighbourdirs holds the six
/// axis vertices. sideviewdirs[s] lists the two (±1,±1,±1) vertices of side s; for example, side 0
/// uses vertices 1 and 2.
/// </summary>
public static class DodecaData {
	//valid viewdirs - side directions
	public static int[] validviewdirs = {1,2,3,4,9,10,11,12};
	//remaining viewdirs - vertex directions
	public static int[] vertexneighbourdirs = {0,5,6,7,8,13};
	//sideviewdirs - neighbour viewdirs
	public static int[][] sideviewdirs = new int[][] {
			new int[]{1,2},		new int[]{2,3},		new int[]{3,4},		new int[]{4,1},
			new int[]{1,9},		new int[]{2,10},	new int[]{3,11},	new int[]{4,12},
			new int[]{9,10},	new int[]{10,11},	new int[]{11,12},	new int[]{12,9}};

	/// <summary>
	/// Uses the same 14 indices as vertices, laid flat in the z = 0 plane. The top vertex 0 sits at
	/// the origin and ring 1–4 at (±1,±1). Axis vertices 5–8 sit at distance 2, ring 9–12 at
	/// (±3,±3), and the bottom vertex 13 off at (-4,0).
	/// </summary>
	public static Vector3[] dodec_projected_vertices = {
		new Vector3(0, 0,0),		
		new Vector3(-1, -1, 0),	
		new Vector3(-1, 1, 0),	
		new Vector3(1, 1, 0),	
		new Vector3(1, -1, 0),	
		new Vector3(-2, 0, 0),	
		new Vector3(0, 2, 0),	
		new Vector3(2, 0, 0),	
		new Vector3(0, -2, 0),	
		new Vector3(-3, -3, 0),
		new Vector3(-3, 3, 0),	
		new Vector3(3, 3, 0),	
		new Vector3(3, -3, 0),	
		new Vector3(-4, 0, 0),	
	};
	
	/// <summary>
	/// Corner positions in a cell's local space; Face picks a side's corners through dodec_tris and
	/// adds a per-cell offset.
	/// </summary>
	public static Vector3[] vertices = {
		new Vector3(0, 2, 0),	
		new Vector3(-1, 1, -1),	
		new Vector3(1, 1, -1),	
		new Vector3(1, 1, 1),	
		new Vector3(-1, 1, 1),	
		new Vector3(0, 0, -2),	
		new Vector3(2, 0, 0),	
		new Vector3(0, 0, 2),	
		new Vector3(-2, 0, 0),	
		new Vector3(-1, -1, -1),
		new Vector3(1, -1, -1),	
		new Vector3(1, -1, 1),	
		new Vector3(-1, -1, 1),	
		new Vector3(0, -2, 0),	
	};
	
	/// <summary>
	/// Although written in threes, Face reads this as four vertex indices per side (side*4 to
	/// side*4+3), so 48 entries cover 12 sides. For side 0 the entries 1,2,0,5 give (-1,1,-1),
	/// (1,1,-1), (0,2,0) and (0,0,-2), all on the plane y - z = 2.
	/// </summary>
	public static int[] dodec_tris = {
			1, 2, 0,	5, 2, 3,	0, 6, 3,	4, 0, 7,	4, 1, 0,
			8, 8, 5,	1, 9, 5,	6, 2, 10,	6, 7, 3,	11, 7, 8,
			4, 12, 9,	10, 5, 13,	10, 11, 6,	13, 11, 12,	7, 13, 12,	9, 8, 13};



	/// <summary>
	/// Outward normal of each side, with length 1.4 (0.9899495·√2); Face adds it to the cell
	/// position to get the side's center. Side 0 points along (0,1,-1) and side 1 along (1,1,0).
	/// </summary>
	public static Vector3[] SideNormal = {
			new Vector3(0.000000f,0.9899495f,-0.9899495f),	new Vector3(0.9899495f,0.9899495f,0.000000f),
			new Vector3(0.000000f,0.9899495f,0.9899495f),	new Vector3(-0.9899495f,0.9899495f,0.000000f),
			new Vector3(-0.9899495f,0.000000f,-0.9899495f),	new Vector3(0.9899495f,0.000000f,-0.9899495f),
			new Vector3(0.9899495f,0.000000f,0.9899495f),	new Vector3(-0.9899495f,0.000000f,0.9899495f),
			new Vector3(0.000000f,-0.9899495f,-0.9899495f),	new Vector3(0.9899495f,-0.9899495f,0.000000f),
			new Vector3(0.000000f,-0.9899495f,0.9899495f),	new Vector3(-0.9899495f,-0.9899495f,0.000000f),
	};
	/// <summary>
	/// Entries 0–3 and 8–11 are unit axis vectors; entries 4–7 all point along +y with length
	/// 2.828427.
	/// </summary>
	public static Vector3[] SideForward = {
		new Vector3(1.000000f,0.000000f,0.000000f),	new Vector3(0.000000f,0.000000f,1.000000f),
		new Vector3(-1.000000f,0.000000f,0.000000f),	new Vector3(0.000000f,0.000000f,-1.000000f),
		new Vector3(0.000000f, 2.828427f, 0.00000f),	new Vector3(0.000000f, 2.828427f, 0.00000f),
		new Vector3(0.000000f, 2.828427f, 0.00000f),	new Vector3(0.000000f, 2.828427f, 0.00000f),
		new Vector3(1.000000f,0.000000f,0.000000f),	new Vector3(0.000000f,0.000000f,1.000000f),
		new Vector3(-1.000000f,0.000000f,0.000000f),	new Vector3(0.000000f,0.000000f,-1.000000f),
	};

	/// <summary>
	/// The four sides sharing an edge with each side. Their SideNormal makes 60° with this side's
	/// normal: a dot product of 0.98 against a squared length of 1.96.
	/// </summary>
	public static int[][] NeighbouringDirs = new int[][] {
		new int[]{1,3,4,5},
		new int[]{0,2,5,6},
		new int[]{1,3,6,7},
		new int[]{0,2,4,7},
		new int[]{0,3,8,11},
		new int[]{0,1,8,9},
		new int[]{1,2,9,10},
		new int[]{2,3,10,11},
		new int[]{4,5,9,11},
		new int[]{5,6,8,10},
		new int[]{6,7,9,11},
		new int[]{4,7,8,10}};
	
	/// <summary>
	/// Four unit-length vectors per side (0.8165² + 2·0.4082² ≈ 1). Row 0's first entry equals what
	/// Face.EdgeDirs derives for side 0 from neighbour 1.
	/// </summary>
	public static Vector3[][] EdgeDirs = new Vector3[][] {
		new Vector3[]{
			new Vector3(0.8164966f,0.4082483f,0.4082483f),
			new Vector3(-0.8164966f,0.4082483f,0.4082483f),
			new Vector3(-0.8164966f,-0.4082483f,-0.4082483f),
			new Vector3(0.8164966f,-0.4082483f,-0.4082483f)},
		new Vector3[]{
			new Vector3(-0.4082483f,0.4082483f,-0.8164966f),
			new Vector3(-0.4082483f,0.4082483f,0.8164966f),
			new Vector3(0.4082483f,-0.4082483f,-0.8164966f),
			new Vector3(0.4082483f,-0.4082483f,0.8164966f)},
		new Vector3[]{
			new Vector3(0.8164966f,0.4082483f,-0.4082483f),
			new Vector3(-0.8164966f,0.4082483f,-0.4082483f),
			new Vector3(0.8164966f,-0.4082483f,0.4082483f),
			new Vector3(-0.8164966f,-0.4082483f,0.4082483f)},
		new Vector3[]{
			new Vector3(0.4082483f,0.4082483f,-0.8164966f),
			new Vector3(0.4082483f,0.4082483f,0.8164966f),
			new Vector3(-0.4082483f,-0.4082483f,-0.8164966f),
			new Vector3(-0.4082483f,-0.4082483f,0.8164966f)},
		new Vector3[]{
			new Vector3(0.4082483f,0.8164966f,-0.4082483f),
			new Vector3(-0.4082483f,0.8164966f,0.4082483f),
			new Vector3(0.4082483f,-0.8164966f,-0.4082483f),
			new Vector3(-0.4082483f,-0.8164966f,0.4082483f)},
		new Vector3[]{
			new Vector3(-0.4082483f,0.8164966f,-0.4082483f),
			new Vector3(0.4082483f,0.8164966f,0.4082483f),
			new Vector3(-0.4082483f,-0.8164966f,-0.4082483f),
			new Vector3(0.4082483f,-0.8164966f,0.4082483f)},
		new Vector3[]{
			new Vector3(0.4082483f,0.8164966f,-0.4082483f),
			new Vector3(-0.4082483f,0.8164966f,0.4082483f),
			new Vector3(0.4082483f,-0.8164966f,-0.4082483f),
			new Vector3(-0.4082483f,-0.8164966f,0.4082483f)},
		new Vector3[]{
			new Vector3(0.4082483f,0.8164966f,0.4082483f),
			new Vector3(-0.4082483f,0.8164966f,-0.4082483f),
			new Vector3(0.4082483f,-0.8164966f,0.4082483f),
			new Vector3(-0.4082483f,-0.8164966f,-0.4082483f)},
		new Vector3[]{
			new Vector3(-0.8164966f,0.4082483f,-0.4082483f),
			new Vector3(0.8164966f,0.4082483f,-0.4082483f),
			new Vector3(0.8164966f,-0.4082483f,0.4082483f),
			new Vector3(-0.8164966f,-0.4082483f,0.4082483f)},
		new Vector3[]{
			new Vector3(0.4082483f,0.4082483f,-0.8164966f),
			new Vector3(0.4082483f,0.4082483f,0.8164966f),
			new Vector3(-0.4082483f,-0.4082483f,-0.8164966f),
			new Vector3(-0.4082483f,-0.4082483f,0.8164966f)},
		new Vector3[]{
			new Vector3(0.8164966f,0.4082483f,0.4082483f),
			new Vector3(-0.8164966f,0.4082483f,0.4082483f),
			new Vector3(0.8164966f,-0.4082483f,-0.4082483f),
			new Vector3(-0.8164966f,-0.4082483f,-0.4082483f)},
		new Vector3[]{
			new Vector3(-0.4082483f,0.4082483f,-0.8164966f),
			new Vector3(-0.4082483f,0.4082483f,0.8164966f),
			new Vector3(0.4082483f,-0.4082483f,-0.8164966f),
			new Vector3(0.4082483f,-0.4082483f,0.8164966f)}
	};

	/// <summary>
	/// One UV point per side on a 3×4 grid with 0.25 spacing; Face.QuadPoints copies it into all
	/// four UV slots.
	/// </summary>
	public static Vector3[] SideUV = {
		new Vector3(0.1f, 0.1f,0f),
		new Vector3(0.1f, 0.35f,0f),
		new Vector3(0.1f, 0.6f,0f),
		new Vector3(0.1f, 0.85f,0f),
		new Vector3(0.35f, 0.1f,0f),
		new Vector3(0.35f, 0.35f,0f),
		new Vector3(0.35f, 0.6f,0f),
		new Vector3(0.35f, 0.85f,0f),
		new Vector3(0.6f, 0.1f,0f),
		new Vector3(0.6f, 0.35f,0f),
		new Vector3(0.6f, 0.6f,0f),
		new Vector3(0.6f, 0.85f,0f)
	};
	
	/// <summary>
	/// Opposite side: SideNormal[SideInverse[s]] equals -SideNormal[s]. For example, side 0
	/// (0,1,-1) maps to side 10 (0,-1,1) and side 4 maps to side 6. Applying it twice returns the
	/// starting side.
	/// </summary>
	public static int[] SideInverse = {
		10, 11,
		8, 9,
		6, 7,
		4, 5,
		2, 3,
		0, 1};
	/// <summary>
	/// Sides meeting at each of the 14 vertices. Axis vertices (0, 5–8, 13) list four sides. The
	/// other eight list three and put 0 in the last slot, so reading all four entries yields side 0
	/// for those rows.
	/// </summary>
	public static int[][] NeighbouringSidesOfVertex = {
		new int[] {0,1,2,3},
		new int[] {0,3,4,0},
		new int[] {0,1,5,0},
		new int[] {1,2,6,0},
		new int[] {2,3,7,0},

		new int[] {0,4,5,8},
		new int[] {1,5,6,9},
		new int[] {2,6,7,10},
		new int[] {3,4,7,11},
		new int[] {4,8,11,0},
		new int[] {5,8,9,0},
		new int[] {6,9,10,0},
		new int[] {7,10,11,0},
		new int[] {8,9,10,11},
	};

		
}
