using UnityEngine;

/// <summary>
/// Holds two points set in the Inspector; the shown code has no reads of them.
/// </summary>
public class Line : MonoBehaviour {

	public Vector3 p0;
	public Vector3 p1;

}
