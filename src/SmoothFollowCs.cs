using UnityEngine;

/// <summary>
/// The camera follow script's checkpoint flag, cleared when a level opens.
/// </summary>
public class SmoothFollowCs : MonoBehaviour {

	public static bool savePoint1;
}
