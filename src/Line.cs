using UnityEngine;

/// <summary>
/// Holds two points set in the Inspector; no script reads them.
/// </summary>
public class Line : MonoBehaviour {

	public Vector3 p0;
	public Vector3 p1;

}
