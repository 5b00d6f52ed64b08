/*
 * Drives a full-screen quad in front of the main camera that fades in on scene load and fades out
 * before loading another scene. Awake makes the newest instance the static target of Fade and
 * FadeSlow, so those calls need one to exist. Fade-in lowers alpha from 1 and then deactivates the
 * quad. Fade-out raises alpha after delaytime and loads the scene at delaytime + fadetime.
 */
using UnityEngine;

public class FadeAndLoadLevel : MonoBehaviour {
	
	public static bool skip = false;
	
	private float delaytime = 0f;
	private static FadeAndLoadLevel instance;
	private static bool justloaded = true;
	
	private string targetlevel;
	private bool fadeout = false;
	float StartTime;
	
	public static void FadeSlow(string _targetlevel) {
		instance.delaytime = .6f;
		instance.fadetime = 1.2f;
		instance.FadeOut(_targetlevel);
	}
	
	public static void Fade(string _targetlevel) {
		instance.FadeOut(_targetlevel);
	}
	
	private void FadeOut(string _targetlevel) {
		
			cr = 1f;
			cg = 1f;
			cb = 1f;
		targetlevel = _targetlevel;
		fadeout = true;
		StartTime = Time.time;
		// Re-enables the object, since the fade-in deactivates it and a disabled object would
		// never run Update again.
		this.gameObject.active = true;
	}
	
	private float fadetime = .6f;
	
	private float cr = 1.0f;
	private float cg = 1.0f;
	private float cb = 1.0f;
	
	private void Awake() {
		instance = this;
		transform.parent = Camera.mainCamera.transform;
		transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
		transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
		transform.localScale = new Vector3(30.0f, 30.0f, 30.0f);
		if(justloaded) {
			cr = 1f;
			cg = 1f;
			cb = 1f;
			justloaded = false;
		}
		renderer.material.color = new Color(cr, cg, cb, 1.0f);
	}
	
	private void Start() {
		StartTime = Time.time;
	}
	
	private void Update() {
		float timeSinceStarted = Time.time - StartTime;
		if(fadeout == false) {
			if(timeSinceStarted >= fadetime) {
				this.gameObject.active = false;
			} else {
				renderer.material.color = new Color(cr, cg, cb, 1.0f - (timeSinceStarted - delaytime)/fadetime);
			}
		} else {
			if(timeSinceStarted >= fadetime + delaytime) {
				Application.LoadLevel(targetlevel);
			} else if(timeSinceStarted > delaytime) {
				// With FadeSlow, 1.2 s in gives alpha (1.2 - 0.6) / 1.2 = 0.5, and the scene loads
				// at 1.8 s.
				renderer.material.color = new Color(cr, cg, cb, (timeSinceStarted - delaytime)/fadetime);
			}
		}
	}
}
