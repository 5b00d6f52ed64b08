using System.Collections.Generic;

// A cell of the level, with its twelve faces.
public class Dodeca {

	public Coord coord;
	public List<Face> faces;

	public Dodeca(Coord c) {
		coord = c;
		faces = new List<Face>();
		for (int i = 0; i < 12; i++) {
			faces.Add(new Face(c, i));
		}
	}
}
