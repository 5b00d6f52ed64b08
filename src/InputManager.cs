/*
 * Splits a left-button press by what the cursor is over. JustPressedMove is true when a ray from
 * the main camera hits layer 10 within 1000 units, and JustPressedRotate when it does not. Both
 * release checks read the same button-up.
 */
using UnityEngine;

public static class InputManager {

	private static float deadtime = 0.0f;
	private static float deadlimit = 0.2f;

	public static bool JustPressedMove() {
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast(ray, 1000, (1 << 10)) ) {
				return true;
			}
			return false;
		} else return false;
	}
	
	public static Vector2 GetAxis() {
		float x = Input.GetAxis("Mouse X") * 0.02f;
		float y = Input.GetAxis("Mouse Y") * 0.02f;
		return new Vector2(x, y);
	}
	
	public static bool JustReleasedMove() {
		return Input.GetMouseButtonUp(0);
	}
	
	public static bool JustPressedRotate() {
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast(ray, 1000, (1 << 10)) ) {
				return false;
			}
			return true;
		} else return false;
	}
	
	public static bool JustReleasedRotate() {
		return Input.GetMouseButtonUp(0);
	}
}
