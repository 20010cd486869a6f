using UnityEngine;

/// <summary>
/// The fuel gauge; a level's end fills it again by setting amount to 1, full.
/// </summary>
public class UIFuel : MonoBehaviour {

	public static float amount = 1F;
}
