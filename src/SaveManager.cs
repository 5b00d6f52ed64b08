/*
 * Reads and writes the progress integer in PlayerPrefs, which reads as 0 when unset.
 */
using UnityEngine;

public static class SaveManager {
	public static int GetProgress() {
		return PlayerPrefs.GetInt("progress",0);
	}
	
	public static void SetProgress(int l) {
		PlayerPrefs.SetInt("progress", l);
	}
}
