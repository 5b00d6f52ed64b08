/*
 * Holds a level as a list of occupied cell coordinates and builds a mesh of twelve-sided cells
 * from it, hiding any face that touches another occupied cell. It also tracks collectables that
 * sit on the exposed faces. Deserialize parses a pipe-separated level string and then calls
 * InstantiateLevel, which builds and culls the cells, builds the mesh, snaps the player and
 * camera, and spawns the collectables. Serialize writes the same fields in the same order, so
 * Reload rebuilds the current state. Regen rebuilds the geometry after points change. The
 * collectables and collectable_obs lists must stay index-aligned, because TryCollect removes from
 * both at the same index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Level : MonoBehaviour {
	public List<Coord> points;
	public List<Dodeca> dodecas;
	public Face playerface;
	public bool leaving;

	public List<Face> collectables;
	public List<GameObject> collectable_obs;
	public Camera cam;
	public GameObject text;
	public int failthreshold = 1200;
	public int initcollectablecount;
	MouseOrbit mo;

	Controller controller;

	public GameObject collectableprefab;
	public GameObject levelcompletetext;

	public Level() {
	}
	
	/// <summary>
	/// Writes the point count, each point, the collectable count, each collectable, the player
	/// face, the camera's target view and its up vector. Fields are joined by '|' with no trailing
	/// separator, in exactly the order Deserialize reads them.
	/// </summary>
	public string Serialize() {
		string x = string.Empty;
		x += points.Count.ToString() + "|";
		foreach (Coord c in points) {
			x += c.Serialize() + "|";
		}
		x += collectables.Count.ToString() + "|";
		foreach (Face f in collectables) {
			x += f.Serialize() + "|";
		}
		x += playerface.Serialize() + "|";
		x += mo.targetview.ToString() + "|";
		x += Utility.SerializeVector(mo.transform.up);

		return x;
	}

	/// <summary>
	/// Returns the centre of the points' axis-aligned bounding box, not their mean; for example, x
	/// values from 2 to 6 give x = 4. With no points, the ±1000 starting bounds average to the
	/// origin.
	/// </summary>
	public Vector3 Centroid() {
		float xmax = -1000, xmin = 1000, ymax = -1000, ymin = 1000, zmax = -1000, zmin = 1000;

		foreach (Coord c in points) {
			Vector3 vec = c.ToVector3();
			xmax = Mathf.Max(xmax, vec.x);
			ymax = Mathf.Max(ymax, vec.y);
			zmax = Mathf.Max(zmax, vec.z);

			xmin = Mathf.Min(xmin, vec.x);
			ymin = Mathf.Min(ymin, vec.y);
			zmin = Mathf.Min(zmin, vec.z);
		}


		return new Vector3((xmax + xmin) / 2, (ymax + ymin) / 2, (zmax + zmin) / 2);
	}

	/// <summary>
	/// Tries every offset with x and y in -4..4 in steps of 2 and z in -2..2, and keeps the one
	/// that brings the bounding-box centre closest to the origin. It applies that offset and
	/// repeats until no offset gives a strictly smaller distance.
	/// </summary>
	public void Jitter() {
		bool found = false;
		float oldclose = Centroid().magnitude;
		int offx = 0;
		int offy = 0;
		int offz = 0;

		int magnitude = 2;

		for (int i = -magnitude; i <= magnitude; i++) {
			for(int j = -magnitude; j <= magnitude; j++) {
				for (int k = -magnitude; k <= magnitude; k++) {
					Translate(2*i, 2*j, k);
					float close = Centroid().magnitude;
					if (close < oldclose) {
						oldclose = close;
						found = true;
						offx = 2*i;
						offy = 2*j;
						offz = k;
					}
					// Undoes the trial shift so that every trial starts from the same position.
					Translate(-2*i, -2*j, -k);
				}
			}
		}

		if (found) {
			Debug.Log("jittering by " + offx + "," + offy + "," + offz);
			Translate(offx, offy, offz);
			Jitter();
		}
	}

	/// <summary>
	/// Shifts the points, collectables and player face by replacing each entry with a new value. It
	/// does not rebuild the dodecas or the mesh.
	/// </summary>
	public void Translate(int x, int y, int z) {
		for (int i = 0; i < points.Count; i++) {
			Coord c = points[i];
			points[i] = new Coord(c.x + x, c.y + y, c.z + z);
		}

		for (int i = 0; i < collectables.Count; i++) {
			Face f = collectables[i];
			Coord c = f.coord;
			collectables[i] = new Face(new Coord(c.x + x, c.y + y, c.z + z), f.side);
		}

		Coord pc = playerface.coord;

		playerface = new Face(new Coord(pc.x + x, pc.y + y, pc.z + z), playerface.side);
	}

	/// <summary>
	/// Uses count as a cursor through the split fields. For example, "2|a|b|0|p|3|u" gives points a
	/// and b, no collectables, player face p, view 3 and up vector u. A short or malformed string
	/// throws from int.Parse or from the array index.
	/// </summary>
	public void Deserialize(string dat) {
		ClearCollectables();

		string[] datasplit = dat.Split('|');
		int count = 0;

		int pointcount = int.Parse(datasplit[count]);
		points = new List<Coord>();

		for (int i = 0; i < pointcount; i++) {
			count++;
			Coord c = Coord.Deserialize(datasplit[count]);
			points.Add(c);
		}

		count++;
		// SpawnCollectables, reached through InstantiateLevel, later resets this value to
		// collectables.Count.
		initcollectablecount = int.Parse(datasplit[count]);
		collectables = new List<Face>();

		for (int i = 0; i < initcollectablecount; i++) {
			count++;
			Face f = Face.Deserialize(datasplit[count]);
			collectables.Add(f);
		}

		count++;
		playerface = Face.Deserialize(datasplit[count]);

		count++;
		mo.targetview = int.Parse(datasplit[count]);

		count++;
		mo.targetup = Utility.DeserializeVector(datasplit[count]);

		InstantiateLevel();
	}

	/// <summary>
	/// Drops cells whose 12 face neighbours are all occupied. It walks backwards so that RemoveAt
	/// does not skip an entry.
	/// </summary>
	public static void CullEmptyDodecas(List<Dodeca> dodecas, List<Coord> points) {
		for (int i = dodecas.Count - 1; i >= 0; i--) {
			Dodeca d = dodecas[i];
			if (Blocked(d.coord, points)) {
				dodecas.RemoveAt(i);
			}
		}
	}

	public static bool Blocked(Coord c, List<Coord> points) {
		return NeighboursOf(c, points).Count == 12;
	}

	/// <summary>
	/// Uses List.IndexOf, so each lookup is a linear scan over all points based on Coord equality.
	/// </summary>
	public static List<Coord> NeighboursOf(Coord c, List<Coord> points) {
		List<Coord> result = new List<Coord>();
		Coord[] neighbourhood = c.Neighbourhood();
		foreach (Coord co in neighbourhood) {
			if (points.IndexOf(co) >= 0) {
				result.Add(co);
			}
		}
		return result;
	}

	public static List<Coord> VertexConnectedNeighboursOf(Coord c, List<Coord> points) {
		List<Coord> result = NeighboursOf(c, points);
		Coord[] neighbourhood = c.VertexTouchingNeighbourhood();
		foreach (Coord co in neighbourhood) {
			if (points.IndexOf(co) >= 0) {
				result.Add(co);
			}
		}
		return result;
	}

	/// <summary>
	/// Removes each face whose cell across that side, found with c.Translate(f.side), is an
	/// occupied neighbour. Only exposed faces remain for the mesh and for collectables.
	/// </summary>
	public static void CullBlockedFaces(List<Dodeca> dodecas, List<Coord> points) {
		for (int i = 0; i < dodecas.Count; i++) {
			Dodeca dodeca = dodecas[i];
			Coord c = dodeca.coord;
			List<Coord> neighbours = NeighboursOf(dodeca.coord, points);
			for (int j = dodeca.faces.Count - 1; j >= 0; j--) {
				Face f = dodeca.faces[j];
				if (neighbours.IndexOf(c.Translate(f.side)) >= 0) {
					dodeca.faces.RemoveAt(j);
				}
			}
		}
	}

	/// <summary>
	/// Cells are culled before the mesh is built. Collectables are spawned before the counter text
	/// is refreshed.
	/// </summary>
	void InstantiateLevel() {
		dodecas = new List<Dodeca>();
		foreach (Coord c in points) {
			dodecas.Add(new Dodeca(c)); 
		}
		Level.CullEmptyDodecas(dodecas, points);
		Level.CullBlockedFaces(dodecas, points);

		GenerateMesh();
		controller.Reset();
		controller.SnapPlayer();

		SpawnCollectables();

		mo.SnapWithUp();

		UpdateCollectableCount();
	}

	/// <summary>
	/// Offsets the face centre half of 1.1 along each edge direction, then casts a ray from 100
	/// units back along the view direction, against physics layer 10 only (mask 1024). It returns
	/// the first hit face that has the same side as f, or false with a default Face if none does.
	/// </summary>
	public bool ProjectFaceOut(Face f, int viewdir, out Face result) {
		Vector3 tdir = -DodecaData.vertices[viewdir];
		Vector3[] flatdirs = DodecaData.EdgeDirs[f.side];
		Vector3 center = f.Center();
		foreach (Vector3 v in flatdirs) {
			Vector3 pos = center + v * 1.1f/2;
			Ray r = new Ray(pos - tdir * 100, tdir);
			RaycastHit rh;
			if (Physics.Raycast(r, out rh, 1000, 1024)) {
				Face f1 = GetFaceFromNormalRay(rh.point, rh.normal);
				if (f1.side == f.side) {
					result = f1;
					return true;
				}
			}
		}
		result = new Face();
		return false;
	}

	List<Face> Faces() {
		List<Face> faces = new List<Face>();
		foreach (Dodeca d in dodecas) {
			foreach (Face f in d.faces) {
				faces.Add(f);
			}
		}
		return faces;
	}

	/// <summary>
	/// The lists are created before Deserialize because ClearCollectables iterates collectable_obs.
	/// </summary>
	public void Awake() {
		controller = GetComponent<Controller>();
		cam = Camera.mainCamera;
		mo = cam.GetComponent<MouseOrbit>();

		GetComponent<MeshFilter>().sharedMesh = new Mesh();
		points = new List<Coord>();
		dodecas = new List<Dodeca>();
		collectables = new List<Face>();
		collectable_obs = new List<GameObject>();

		Deserialize(LevelData.LevelDats[TitleOptions.curlevel]);
	}

	public void Reload() {
		Deserialize(Serialize());
	}

	public void Update() {

	}

	void ClearCollectables() {
		foreach (GameObject g in collectable_obs) {
			UnityEngine.Object.Destroy(g);
		}
		collectable_obs = new List<GameObject>();
		collectables = new List<Face>();
	}

	/// <summary>
	/// Picks random faces and skips any that equal the player face, so fewer than count can be
	/// added, and duplicates are possible. Range(0, 0) returns 0, so an empty dodeca list or a cell
	/// with no faces makes the indexing throw.
	/// </summary>
	void GenerateCollectables(int count) {
		for (int i = 0; i < count; i++) {
			int randdodec = UnityEngine.Random.Range(0, dodecas.Count);
			int randface = UnityEngine.Random.Range(0, dodecas[randdodec].faces.Count);
			Face f = dodecas[randdodec].faces[randface];

			if (!playerface.ValueEquals(f)) {
				collectables.Add(f);
			}
		}

		SpawnCollectables();
	}

	/// <summary>
	/// Destroys the old objects and creates one per collectable, in the same order, keeping both
	/// lists index-aligned.
	/// </summary>
	public void SpawnCollectables() {
		foreach (GameObject g in collectable_obs) {
			UnityEngine.Object.Destroy(g);
		}
		collectable_obs = new List<GameObject>();

		foreach (Face f in collectables) {
			Vector3 posn = f.PushedCenter();
			int side = f.side;
			Quaternion q = Quaternion.LookRotation(DodecaData.SideForward[side], DodecaData.SideNormal[side]);

			GameObject o = UnityEngine.Object.Instantiate(collectableprefab, posn, q) as GameObject;
			o.GetComponent<Collectable>().face = f;

			o.transform.parent = gameObject.transform;
			collectable_obs.Add(o);
		}

		initcollectablecount = collectables.Count;

		UpdateCollectableCount();
	}

	/// <summary>
	/// Hides collectables whose side normal lies within 95 degrees of the reversed vertex direction
	/// for the current view.
	/// </summary>
	public void HideInvisibleCollectables() {
		Vector3 targvec = -DodecaData.vertices[mo.targetview];
		foreach (GameObject o in collectable_obs) {
			Face f = o.GetComponent<Collectable>().face;
			Vector3 svec = DodecaData.SideNormal[f.side];
			float angle = Vector3.Angle(svec, targvec);
			if (angle < 95) {
				o.renderer.enabled = false;
			}
		}
	}

	public void ShowInvisibleCollectables() {
		foreach (GameObject o in collectable_obs) {
			o.renderer.enabled = true;
		}
	}

	public bool HasFace(Face f) {
		foreach (Dodeca d in dodecas) {
			foreach (Face df in d.faces) {
				if (df.ValueEquals(f)) {
					return true;
				}
			}
		}
		return false;
	}

	void CullBlockedOffCollectables() {
		for (int i = collectables.Count - 1; i >= 0; i--) {
			Face f = collectables[i];
			if (!HasFace(f)) {
				collectables.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// If the player face was culled, it falls back to the first face of the first cell, which
	/// requires at least one cell that has a face. The camera is only retargeted outside edit mode.
	/// </summary>
	public void Regen() {
		dodecas = new List<Dodeca>();
		foreach (Coord c in points) {
			dodecas.Add(new Dodeca(c)); 
		}
		Level.CullEmptyDodecas(dodecas, points);
		Level.CullBlockedFaces(dodecas, points);
		if (!HasFace(playerface)) {
			playerface = dodecas[0].faces[0];
		}

		CullBlockedOffCollectables();
		SpawnCollectables();

		GenerateMesh();
		GetComponent<Controller>().SnapPlayer();
		if (!Editor.editmode) {
			mo.Target();
			mo.Snap();
		}
	}

	/// <summary>
	/// Walks backwards so that removing at i keeps the earlier indices valid in both lists.
	/// Finished is checked after the removal, so last is true for the final collectable.
	/// </summary>
	public void TryCollect(Face f) {
		for (int i = collectable_obs.Count - 1; i >= 0; i--) {
			GameObject o = collectable_obs[i];
			Collectable c = o.GetComponent<Collectable>();
			if (c.face.ValueEquals(f)) {
				collectable_obs.Remove(o);
				collectables.RemoveAt(i);

				FadeAndDie fd = o.AddComponent<FadeAndDie>();
				fd.level = this;
				fd.last = Finished();
			}
		}
	}

	public bool Finished() {
		return collectables.Count == 0;
	}

	/// <summary>
	/// For example, level index 0 of 5, with 3 collectables at the start and 1 left, shows "Level
	/// 1/5" and "Collected 2/3".
	/// </summary>
	public void UpdateCollectableCount() {
		text.GetComponent<TextMesh>().text = "Level " + (TitleOptions.curlevel + 1) + "/" + LevelData.LevelDats.Length + "\nCollected " + (initcollectablecount - collectables.Count) + "/" + initcollectablecount;
	}

	/// <summary>
	/// Adds one quad per remaining face. The collider shares the rendered mesh, so raycasts hit the
	/// visible surface.
	/// </summary>
	public void GenerateMesh() {
		MeshData c = new MeshData();
		foreach (Dodeca d in dodecas) {
			foreach (Face f in d.faces) {
				c.AddQuad(f.QuadPoints());
			}
		}

		MeshFilter mf = GetComponent<MeshFilter>();

		if (mf.sharedMesh == null) {
			mf.sharedMesh = new Mesh();
		}

		c.BuildSingleMesh(false, true, mf);

		GetComponent<MeshCollider>().sharedMesh = mf.sharedMesh;
	}

	/// <summary>
	/// Steps 1.4 units inward from the hit point to land inside the cell that owns the face. It
	/// then picks the side whose normal is closest to the hit normal by Euclidean distance.
	/// </summary>
	public Face GetFaceFromNormalRay(Vector3 point, Vector3 normal) {
		Vector3 pointin = point - normal * 1.4f;
		Coord dodec = Coord.FromVector3(pointin);
		int bestindex = -1;
		float bestmagnitude = 1000;
		for (int i = 0; i < 12; i++) {
			float test = Vector3.Distance(normal, DodecaData.SideNormal[i]);
			if (test < bestmagnitude) {
				bestindex = i;
				bestmagnitude = test;
			}
		}

		return new Face(dodec, bestindex);
	}
}
