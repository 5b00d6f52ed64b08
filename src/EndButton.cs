/*
 * Colors its first child by mouse state while the cursor ray hits layer 8, and on a click starts a
 * fade to TitleScene, after which Update ignores all input.
 */
using UnityEngine;

public class EndButton : MonoBehaviour {
	bool fading;
	void Start() {

	}

	 void Update() {
		if(fading) return;

		Ray r = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit info;

		if(Physics.Raycast(r,out info,1000,1<<8)) {
			if(Input.GetMouseButtonDown(0)) {
				fading = true;
				FadeAndLoadLevel.Fade("TitleScene");
				transform.GetChild(0).renderer.material.color = TitleOptions.down;
			}
			else {
				transform.GetChild(0).renderer.material.color = TitleOptions.highlighted;
			}
		}
		else {
			transform.GetChild(0).renderer.material.color = TitleOptions.normal;
		}
	}
}
