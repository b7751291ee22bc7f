/*
 * Moves this object along a BezierSpline, adding deltaTime/duration to progress each frame, so one
 * pass takes duration seconds. At the end it stops, wraps or reverses depending on mode, and it
 * can face the curve's direction.
 */
using UnityEngine;

public class SplineWalker : MonoBehaviour {
	
	public BezierSpline spline;
	
	public float duration;
	
	public bool lookForward;

	public SplineWalkerMode mode;

	private float progress;
	private bool goingForward = true;

	private void Update () {

		if (goingForward) { 
			progress += Time.deltaTime / duration; 
			if (progress > 1f)  {

				if (mode == SplineWalkerMode.Once)
				{
					progress = 1f;
				}else if(mode == SplineWalkerMode.Loop)
				{
					progress -= 1f;
				}else
				{
					// Reflects the overshoot, so 1.03 becomes 0.97 and the return trip starts
					// without losing time; the backward branch mirrors this at 0.
					progress = 2f - progress; 
					goingForward = false;
				}
				
			}
		}
		     else 
		{ 
			progress -= Time.deltaTime / duration; 
			if (progress < 0f)  {
				progress = -progress; 
			    goingForward = true;
			}
		}



		Vector3 position = spline.GetPoint(progress); 
		transform.localPosition = position; 
		if (lookForward) { 
			transform.LookAt(position + spline.GetDirection(progress));
			}
	}
}
