/*
 * Runs a two-button title menu tinted through each button's first child: Awake loads saved
 * progress and removes the continue button if it is 0, and Update highlights the hovered button
 * and, on click, fades to MainScene, resetting progress for a new game.
 */
using UnityEngine;

public class TitleOptions : MonoBehaviour {
	/// <summary>
	/// Only alpha differs: 31, 61 and 91 out of 255 for normal, highlighted and pressed.
	/// </summary>
	public static Color highlighted = new Color(0,0,0, 61/255f),normal = new Color(0,0,0, 31/255f),down = new Color(0,0,0, 91/255f);

	public GameObject b_newgame,b_continue;
	public Texture2D sound_on,sound_off;
	public static int curlevel;
	public GameObject touchnote;
	bool fading;
	
	void Awake() {
		touchnote.active = false;
		curlevel = SaveManager.GetProgress();
		if(curlevel == 0) {
			// Centers the new game button between both old positions, e.g. x 0 and 4 give 2.
			b_newgame.transform.position += b_continue.transform.position;
			b_newgame.transform.position/=2;
			DestroyImmediate(b_continue);

		}
		b_newgame.transform.GetChild(0).renderer.material.color = normal;
		if(b_continue) b_continue.transform.GetChild(0).renderer.material.color = normal;
	}
	
	void Update() {
		if(fading) return;
		Ray r = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit info;
		if(Physics.Raycast(r,out info,1000,1<<8)) {
			GameObject t = info.collider.gameObject;
			// The collider hit is a child, so its parent is compared with the buttons.
			GameObject p = t.transform.parent.gameObject;
			if(b_continue) b_continue.transform.GetChild(0).renderer.material.color = (b_continue == p ? highlighted : normal);
			b_newgame.transform.GetChild(0).renderer.material.color = (b_newgame == p ? highlighted : normal);
			if(Input.GetMouseButtonDown(0)) {

				if (p == b_newgame) {
					b_newgame.transform.GetChild(0).renderer.material.color = down;
					PlayerPrefs.SetInt("curlevel",0);
					curlevel = 0;
					SaveManager.SetProgress(curlevel);
					StartGame();
				}
				else if (p == b_continue) {
					b_continue.transform.GetChild(0).renderer.material.color = down;
					StartGame();
				}

			}
		}
		else {
			if(b_continue) b_continue.transform.GetChild(0).renderer.material.color = normal;
			b_newgame.transform.GetChild(0).renderer.material.color = normal;
		}
	}
	void StartGame() {
		fading = true;
		FadeAndLoadLevel.Fade("MainScene");
	}
}
