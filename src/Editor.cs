/*
 * Editor-mode state: a global edit-mode flag, the selected edit tool (Block by default) and a
 * blank level stored as serialized text.
 */
using UnityEngine;

public class Editor : MonoBehaviour {
	
	public const string blanklevel = "1|-1,0,0|0|-1,0,0^0|1|0.5486156~0.7980117~0.2493961";
	public enum EditTool {Block, Player, Collectable}
	private Level level;
	
	public static bool editmode = false;
	
	public Editor.EditTool tool = EditTool.Block;
}
