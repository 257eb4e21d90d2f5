using UnityEngine;

/// <summary>
/// Attaching this script to a camera allows you to create a viewport rectangle similar to Unity 4's new GUI
/// functionality, but the results are achieved usein the much more powerful system of Cameras. Attach it to the
/// second camera you create in order to see a rectangle within another already-existing camera's view.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen points over screen size give the 0..1 viewport rect, whose y starts at
				// the bottom. For example, tl (100,600) and br (300,200) on an 800x800 screen give
				// x 0.125, y 0.25, w 0.25, h 0.5.
				Rect rect = new Rect(
					tl.x / Screen.width, br.y / Screen.height,
					(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

				// Scales with the rect's height fraction: fullSize 1 at height 0.5 gives 0.5.
				float screenSize = fullSize * rect.height;

				if (mCam.rect != rect) mCam.rect = rect;
				if (mCam.orthographicSize != screenSize) mCam.orthographicSize = screenSize;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
