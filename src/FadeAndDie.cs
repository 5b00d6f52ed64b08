/*
 * Shrinks its object over dietime seconds with scale (1 - t/dietime)², e.g. 0.25 at half time,
 * then destroys it. If last is set, it first shows the level-complete text and advances the level.
 * It then either saves progress and reloads the main scene, or steps back and loads the ending
 * after the final level.
 */
using UnityEngine;

public class FadeAndDie : MonoBehaviour {

	public const float dietime = 1.0f;
	
	private float time;
	public bool last = false;
	public Level level = null;
	
	private void Update() {
		time += Time.deltaTime;
		if(time >= dietime) {
			if(last) {
				level.levelcompletetext.gameObject.SetActiveRecursively(true);
				TitleOptions.curlevel++;
				level.leaving = true;
				if(TitleOptions.curlevel >= LevelData.LevelDats.Length) {
					TitleOptions.curlevel--;
					FadeAndLoadLevel.FadeSlow("EndingScene");
				} else {
					SaveManager.SetProgress(TitleOptions.curlevel);
					FadeAndLoadLevel.FadeSlow("MainScene");
				}
			}
			DestroyImmediate(gameObject);
		} else {
			float blend = 1-(time/dietime);
			blend = blend * blend;
			transform.localScale = Vector3.one * blend;
		}
	}
}
