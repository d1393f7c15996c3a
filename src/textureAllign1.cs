using UnityEngine;

/// <summary>
/// The level-complete screen's choice of the level that follows.
/// </summary>
public class textureAllign1 : MonoBehaviour {

	public static string nextLevel;
}
