/*
 * Spreads copies of items along a BezierSpline once on Awake. It cycles through the items
 * frequency times and places each copy at an even parameter step. Copies can optionally face along
 * the curve, and all are parented to this object.
 */
using UnityEngine;

public class SplineDecorator : MonoBehaviour {

	public BezierSpline spline;
	
	public int frequency;

	public bool lookForward;
	
	public Transform[] items;

	void Awake () {
		if (frequency <= 0 || items == null || items.Length == 0) {
			return;
		}
		float stepSize = frequency * items.Length;
		// With frequency 2 and 3 items, an open spline uses 1/5, so placements run from 0 to 1 and
		// reach both ends; a loop uses 1/6, so the last copy does not overlap the start.
		if (spline.Loop || stepSize == 1f) {
			stepSize = 1f / stepSize;
		}
		else {
			stepSize = 1f / (stepSize - 1f);
		}
		int placementCount = 0;
		for (int p = 0; p < frequency; p++) {
			for (int i = 0; i < items.Length; i++, placementCount++) {
				Transform item = Instantiate(items[i]) as Transform;
				Vector3 position = spline.GetPoint(placementCount * stepSize);
				item.transform.localPosition = position;
				if (lookForward) {
					item.transform.LookAt(position + spline.GetDirection(placementCount * stepSize));
				}
				item.transform.parent = transform;
			}
		}
	}
}
