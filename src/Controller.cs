using UnityEngine;
using System.Collections.Generic;

// Walks the player over the faces, to the face clicked, by the shortest route that the current view shows joined.
public class Controller : MonoBehaviour {

	public GameObject player;
	public bool animdone = true;
	const float steptime = 0.15f;

	Level level;
	MouseOrbit mo;
	List<Face> route = new List<Face>();
	float steptimer;

	public void Reset() {
		route.Clear();
		animdone = true;
		level = GetComponent<Level>();
		mo = Camera.mainCamera.GetComponent<MouseOrbit>();
	}

	public void SnapPlayer() {
		Face f = level.playerface;
		player.transform.position = f.PushedCenter();
		player.transform.rotation = Quaternion.LookRotation(DodecaData.SideForward[f.side], DodecaData.SideNormal[f.side]);
	}

	void Update() {
		if (!animdone) {
			steptimer -= Time.deltaTime;
			if (steptimer <= 0) {
				Step();
			}
			return;
		}
		if (level.leaving || mo.state != MouseOrbit.CameraState.iso || !InputManager.JustPressedMove()) {
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 1000, 1 << 10)) {
			List<Face> found = FindRoute(level.playerface, level.GetFaceFromNormalRay(hit.point, hit.normal));
			if (found != null && found.Count > 0) {
				route = found;
				animdone = false;
				steptimer = steptime;
			}
		}
	}

	void Step() {
		level.playerface = route[0];
		route.RemoveAt(0);
		SnapPlayer();
		level.TryCollect(level.playerface);
		level.UpdateCollectableCount();
		steptimer = steptime;
		animdone = route.Count == 0;
	}

	// Breadth first from start; null when the goal is not reached within level.failthreshold faces.
	List<Face> FindRoute(Face start, Face goal) {
		List<Face> seen = new List<Face>();
		List<int> from = new List<int>();
		seen.Add(start);
		from.Add(-1);
		for (int i = 0; i < seen.Count && i < level.failthreshold; i++) {
			if (seen[i].ValueEquals(goal)) {
				List<Face> path = new List<Face>();
				for (int j = i; j > 0; j = from[j]) {
					path.Insert(0, seen[j]);
				}
				return path;
			}
			foreach (Face next in Steps(seen[i])) {
				if (seen.IndexOf(next) < 0) {
					seen.Add(next);
					from.Add(i);
				}
			}
		}
		return null;
	}

	// Across each edge of f: over a convex edge, flat in the view, or into a concave corner; each as the view shows it.
	List<Face> Steps(Face f) {
		List<Face> steps = new List<Face>();
		Coord normal = f.NormalCoord();
		foreach (int n in DodecaData.NeighbouringDirs[f.side]) {
			Coord b = f.coord.Translate(n);
			int g = 0;
			while (g < 11 && !b.Translate(g).ValueEquals(normal)) {
				g++;
			}
			Face[] candidates = {new Face(f.coord, n), new Face(b, f.side), new Face(b, g)};
			foreach (Face c in candidates) {
				Face r;
				if (level.ProjectFaceOut(c, mo.targetview, out r) && !r.ValueEquals(f)) {
					steps.Add(r);
				}
			}
		}
		return steps;
	}
}
