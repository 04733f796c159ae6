using UnityEngine;

/// <summary>
/// Raises one camera to show what is in the screen rectangle defined by specified transforms.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	// Source camera -- the main in-game camera by default
	public Camera sourceCamera;

	// Top-left and bottom-right points in the world defining the rectangle that will be shown in this viewport
	public Transform topLeft;
	public Transform bottomRight;

	// Cached camera component
	Camera mCam;

	// Full size of the viewport
	public float fullSize = 1f;

	// Find all needed components
	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	// Update the camera's position and size
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Only the top-left marker's active state decides whether this camera shows.
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so bottom-right's y is the rect's bottom; dividing by
				// screen size gives viewport fractions. On a 1000x1000 screen, tl (100,500) and br
				// (300,200) give Rect(0.1, 0.2, 0.2, 0.3).
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
					(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

				// Orthographic size follows the rect height, so with fullSize 1 and height 0.3 the
				// size is 0.3.
				float size = fullSize * rect.height;

				// Values are written only when they change, so a still frame leaves the camera
				// untouched.
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
