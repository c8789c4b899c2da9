using UnityEngine;

/// <summary>
/// Attaching this script to the camera will track the area between the two points,
/// adjusting the cameras rect and orthographic size in the process. The camera will keep
/// the same orthographic size only as long as it covers the entire required area. If its
/// Y size is smaller than 2 times the distance between the two transforms, the camera will
/// scale down and cover the entire area, adding black bars if necessary.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose viewport will be affected.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left point that the camera will be tracking.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right point that the camera will be tracking.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Full size of the screen relative to the distance between two points.
	/// Default is 1, meaning as big as the screen will fit between the specified points.
	/// If set to 2, the specified points will take up half of the screen, leaving room for 'something else'.
	/// </summary>

	public float fullSize = 1f;
	private Camera mCam;

    void Start ()
	{
		mCam = camera;
		// LateUpdate relies on sourceCamera, so the main camera is used when none is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Converts the two tracked points to a 0..1 viewport rect. Screen y grows upward, so
			// the bottom edge comes from b.y. With a 1000x500 screen, a=(100,400) and b=(600,100),
			// the rect is (0.1, 0.2, 0.5, 0.6).
			Rect r = new Rect(a.x / Screen.width, b.y / Screen.height, (b.x - a.x) / Screen.width, (a.y - b.y) / Screen.height);
            // Ortho size scales with the rect's height fraction: height 0.6 with fullSize 2 gives
            // 1.2.
            float os = fullSize * r.height;

			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != os) mCam.orthographicSize = os;
		}
	}
}
