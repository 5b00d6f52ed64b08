using UnityEngine;

// The piece lying on a face, as Level spawns and collects it.
public class Collectable : MonoBehaviour {
	public Face face;
}
