/*
 * Vector helpers for geometry, string round-tripping and color conversion.
 */
using UnityEngine;
public static class Utility {
	public static Vector3 AnyOrtho(this Vector3 v) {
		// Crossing with up gives zero for vertical v, so up is used only beyond 45 degrees from
		// it, otherwise -right.
		if(Vector3.Angle(v,Vector3.up)>45) return Vector3.Cross(v,Vector3.up);
		return Vector3.Cross(v,-Vector3.right);
	}
	public static string SerializeVector(Vector3 v) {
		return v.x + "~" + v.y + "~" + v.z;
	}
	public static Vector3 DeserializeVector(string s) {
		string[] a = s.Split('~');
		float x = float.Parse(a[0]),y = float.Parse(a[1]),z = float.Parse(a[2]);
		return new Vector3(x, y, z);
	}
	public static string Print(this Vector3 v) {
		return "("+v.x+"f,"+v.y+"f,"+v.z+"f)";
	}
	public static string concat(this string[] strs) {
		string s = string.Empty;
		foreach(string str in strs) {
			s += str;
		}
		return s;
	}
	public static Vector3 PivotAbout(this Vector3 x, Vector3 pivot) {
		// Reflects x through pivot: x (1,0,0) about (2,0,0) gives (3,0,0).
		return pivot - (x - pivot);
	}
	public static float DistanceFromLine(this Vector3 p, Vector3 p1, Vector3 p2) {
		// Removes the component along p1 to p2 and measures what is left.
		return (p - p1 - Vector3.Project(p-p1,p2-p1)).magnitude;
	}
	public static Color ToColor(this Vector3 v) {
		return new Color(v.x, v.y, v.z, 0);
	}
	public static Vector3 LinePlaneIntersection(Vector3    Pl, Vector3    Nl,  // line, direction
	                                            Vector3    Pp, Vector3    Np)  // plane, direction
	{
		
	    // Solves dot(Pl + d*Nl - Pp, Np) = 0 for d, the distance along Nl to the plane.
	    float    d = Vector3.Dot( (Pp - Pl), Np ) / Vector3.Dot( Nl, Np );
	    return Pl + d * Nl;

	}
}
