/*
 * Patrols left and right along x, starting in a random direction. It turns back whenever the
 * ground ends one rayPosUnit ahead or a wall lies within rayLength in front. Each frame it checks
 * first and then moves with local-space Translate.
 */
using UnityEngine;

public class ZeroWaypointAi : MonoBehaviour {

	public float rayLength = 1.0f;
	public int rayPosUnit = 1;
	public int speed = 1;

	public enum WalkDirection { WalkLeft, WalkRight};
	private WalkDirection walkDir;
	private Vector3 moveDirection;

	protected void Start () {
		// Integer Range excludes 2, so the roll is 0 or 1, giving an even chance of each side.
		int RandomInt = Random.Range(0, 2);
		
		if(RandomInt == 0) {
			walkDir = WalkDirection.WalkLeft;
		} else {
			walkDir = WalkDirection.WalkRight;
		}
	}
	void Update () {
		RaycastHit hit;
		
		Vector3 leftRayPos = transform.position;
		// Ground probes sit one rayPosUnit to either side in world x, not along the local axis.
		leftRayPos.x -= rayPosUnit;
		
		Vector3 rightRayPos = transform.position;
		rightRayPos.x += rayPosUnit;
		
		if(walkDir == WalkDirection.WalkLeft) {
			// A turn set here only affects the next frame, and this frame still steps left.
			if(!Physics.Raycast(leftRayPos, -transform.up, out hit, rayLength)) {
				walkDir = WalkDirection.WalkRight;
			}
			Debug.DrawRay (leftRayPos, -transform.up * rayLength, Color.green);
			
			
			if(Physics.Raycast (transform.position, -transform.right, out hit, rayLength)) {
				walkDir = WalkDirection.WalkRight;
			}
			Debug.DrawRay (transform.position, -transform.right * rayLength, Color.green);
			
			moveDirection.x = -speed * Time.deltaTime;

		} else if(walkDir == WalkDirection.WalkRight) {
			if(!Physics.Raycast(rightRayPos, -transform.up, out hit, rayLength)) {
				walkDir = WalkDirection.WalkLeft;
			}
			Debug.DrawRay (rightRayPos, -transform.up * rayLength, Color.green);
			
			if(Physics.Raycast(transform.position, transform.right, out hit, rayLength)) {
				walkDir = WalkDirection.WalkLeft;
			}
			Debug.DrawRay(transform.position, transform.right * rayLength, Color.green);
			
			moveDirection.x = speed * Time.deltaTime;
		}	
		
		
		transform.Translate(moveDirection);
	}

}
