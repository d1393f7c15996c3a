using UnityEngine;

/// <summary>
/// The level's camera script: holds the pause flags and the running level's name.
/// </summary>
public class camer : MonoBehaviour {

	public static bool gamePause;
	public static bool savePoint1;
	public static string LevelName;

	void Start () {
		// The crash reload reads this, as pauseScreen keeps its own levelName.
		LevelName = Application.loadedLevelName;
	}
}
