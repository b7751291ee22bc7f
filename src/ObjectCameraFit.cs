using UnityEngine;


/// <summary>
/// Fits the camera each frame to the focus object's collider bounds plus a margin, easing position
/// and orthographic size. Without a Collider or Collider2D on the focus, the camera is left where
/// it is.
/// </summary>
public class ObjectCameraFit : MonoBehaviour {
	public Transform camera_center;                                                 // The object for the camera to focus on.
	public Camera cameraToMove;												// The camera to move.
	public float Margines;											// Margines od obiektu do kamery
    public float margines;
    public float smoothing = 1f;

    private float distanceP;
    private GameObject Astro;
    private GameObject Zoom;
    public bool zoom;
    
    // Local values used in calculation.
    float dstOrthographicSize;	// The ortho grapic size we have calculated.
	Vector3 dstPosition;			// The position we have calculated.

    private void Awake() {
        Zoom = GameObject.Find("Zoom");
    }

	void Start () {
        Astro = Astro_m.Astro_O;

		// Get initial distance to object, trick is to keep this distance throughout calculations.
		if(cameraToMove != null) {
			dstPosition = cameraToMove.transform.position;
			
			// If we use orthographic camera, get the orthographic size.
			if(cameraToMove.orthographic)
				dstOrthographicSize = cameraToMove.orthographicSize;
		}
	}
	
	// Update is called once per frame
	void Update () {
        // The focus comes from the player's Planet_Ray_Distance every frame; while zoom is set,
        // the "Zoom" object overrides it.
        camera_center = Astro.GetComponent<Planet_Ray_Distance>().camera_center.transform;
        if (zoom == true)
        {
            camera_center = Zoom.transform;
        }

        // Following the player uses a fixed rate of 3. Any other focus eases the rate toward 5
        // over time, so switching focus starts gently.
        if (camera_center == Astro.transform) { smoothing = 3f; }
            else smoothing = Mathf.Lerp(smoothing, 5f, 0.5f * Time.deltaTime);

        distanceP = GameObject.Find("Astro").GetComponent<Planet_Ray_Distance>().distance;
        // The margin grows with the player's distance to the nearest planet surface, so the view
        // widens while drifting. For example, margines 2 plus distance 6 adds 8 to every bounds
        // axis.
        Margines = margines + distanceP;

        // If we have valid camera some object to focus on,
        // and that object have a collider component to retreive its bounds
        // then we can fit the object into camera view.
        if (cameraToMove != null && camera_center != null
		    && (camera_center.GetComponent<Collider>() != null || camera_center.GetComponent<Collider2D>() != null)) {
			
			// Get the center bounding box of the object.
			Bounds bounds = camera_center.GetComponent<Collider>() != null ? camera_center.GetComponent<Collider>().bounds : camera_center.GetComponent<Collider2D>().bounds;
		
			// Add some margin to bounds
			bounds.size += new Vector3(Margines, Margines, Margines);
				
			// If we use orthographic camera, we must use the width and height of camera space.
			if(cameraToMove.orthographic) {
				
				// The near clip plane of camera.
				float nearClipPlane = bounds.extents.z + (cameraToMove.nearClipPlane * 2.0f);
				
				// Get the width and height in world space.
				float widthDiv = bounds.size.x / Screen.width;
				float heightDiv = bounds.size.y / Screen.height;
				
				// When the view get taller than wider (may occur where you width is less than your height visual limit).
				if(heightDiv>widthDiv) {
					// Orthographic size is half the view height, so half the bounds height fits
					// exactly. The width case divides by aspect: extents.x 8 at 16:9 gives size
					// 4.5.
					dstOrthographicSize = bounds.extents.y;
				} else {
					// If aspect ratio of camera is given 16/9, the aspectRatioMultiplier makes the view fit with objects width.
					float aspectRatioMultiplier = 1.0f / cameraToMove.aspect;
					dstOrthographicSize = bounds.extents.x * aspectRatioMultiplier;
				}
				
				// Calculate the position this camera should focus on.
				dstPosition = bounds.center - (Vector3.forward * nearClipPlane);		
			} else {
				
				// Get the diagnost size of bounds extend along z axis.
				float nearClipPlane = bounds.extents.z + cameraToMove.nearClipPlane;

				// Half screen width is just half width pixels
				// Since I do every calculation in world space, let's convert the pixels position to world space.
				Vector3 cameraPos = cameraToMove.ScreenToWorldPoint(new Vector3(0, 0, cameraToMove.nearClipPlane));
				Vector3 screenWidthPos = cameraToMove.ScreenToWorldPoint(new Vector3(Screen.width-1.0f, 0, cameraToMove.nearClipPlane));
				Vector3 screenHeightPos = cameraToMove.ScreenToWorldPoint(new Vector3(0, Screen.height-1.0f, cameraToMove.nearClipPlane));

				// The tricky part here is we are finding the side that will give wider view angle.
				// We need the view that can contain center part of the object with margin.
				// (finding view angle of left-right and top-bottom view also correct but the vertical result will be wrong)
				float screenWidth = ((screenWidthPos - cameraPos).magnitude);
				float screenHeight = ((screenHeightPos - cameraPos).magnitude);
				float widthDiv = bounds.size.x / screenWidth;
				float heightDiv = bounds.size.y / screenHeight;

				// So if the widthDiv is greater, normalize the nearClipPlane by widthDiv
				// And if the heightDiv is greater, normalize the nearClipPlane by heightDiv
				nearClipPlane = cameraToMove.nearClipPlane * Mathf.Max(widthDiv, heightDiv) + bounds.extents.z;
				// Keeps the camera at least the near clip plane plus half the bounds depth away
				// from the centre.
				nearClipPlane = Mathf.Max(nearClipPlane, cameraToMove.nearClipPlane + bounds.extents.z);
				
				// Calculate the position this camera should focus on.
				dstPosition = bounds.center - (Vector3.forward * nearClipPlane);	
			}
		
			// Lerp clamps t to 1, so if deltaTime times smoothing reaches 1 the camera snaps
			// straight to the target.
			cameraToMove.transform.position = Vector3.Lerp(cameraToMove.transform.position, dstPosition, Time.deltaTime * smoothing);
			
			// Move camera
			if(cameraToMove.orthographic) {
				cameraToMove.orthographicSize = Mathf.Lerp(cameraToMove.orthographicSize, dstOrthographicSize, Time.deltaTime * smoothing);
			}
		}
	}
}
