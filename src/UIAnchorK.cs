/*
 * Keeps this object pinned to the top-right corner of uiCamera's pixel rect, also while editing.
 * The position can be shifted by relativeOffset as a fraction of the rect size, and the object
 * keeps its current depth from the camera.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/AnchorKoszyki")]
[ExecuteInEditMode]

public class UIAnchorK : MonoBehaviour
{
	public Camera uiCamera;
	public Vector2 relativeOffset = Vector2.zero;
	Transform mTrans ;
	Rect mRect = new Rect();
	
	void Awake(){ mTrans = transform; }
	
	void Update()
	{
		mRect = uiCamera.pixelRect;
		float x = (mRect.xMin + mRect.xMax) * 0.5f;
		float y = (mRect.yMin + mRect.yMax) * 0.5f;

		Vector3 currentAnchorPos = new Vector3(x,y,0);
		
		currentAnchorPos.x = mRect.xMax;
		currentAnchorPos.y = mRect.yMax;

		float w = mRect.width;
		float h = mRect.height;

		// On a 1920x1080 rect at the origin, an offset of (-0.1, -0.1) moves the anchor from
		// (1920, 1080) to (1728, 972).
		currentAnchorPos.x += relativeOffset.x * w;
		currentAnchorPos.y += relativeOffset.y * h;
		currentAnchorPos.z = uiCamera.WorldToScreenPoint(mTrans.position).z;
		Vector3 anchorToWorld = uiCamera.ScreenToWorldPoint(currentAnchorPos);
		
		if (mTrans.position != anchorToWorld)
		{
			
			mTrans.position = anchorToWorld;
		}
	}
}
