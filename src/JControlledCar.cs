using UnityEngine;

/// <summary>
/// The bike's flip celebration and pause flag, shared with the crash and pause scripts.
/// </summary>
public class JControlledCar : MonoBehaviour {

	public static bool gamePause;
	public static GameObject flipEffect;
	public static GUIText FlipText;

	void Start () {
		flipEffect = GameObject.Find("flipEffect");
		FlipText = GameObject.Find("FlipText").guiText;
	}
}
