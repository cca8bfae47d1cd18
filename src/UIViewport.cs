using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it sync to the specified source camera.
/// Its rectangle will match the screen area between the top-left and bottom-right corners.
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
		
		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}
	
	void LateUpdate ()
	{
		if (topLeft !=null && bottomRight != null)
		{
			// Hiding the top-left marker turns the viewport camera off.
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 min = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 max = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upward, so the bottom-right corner gives the lower edge; e.g.
				// corners at y=600 and y=200 on an 800-pixel screen give y=0.25, height=0.5.
				Rect rect = new Rect(min.x / Screen.width, max.y / Screen.height, (max.x - min.x) / Screen.width, (min.y - max.y) / Screen.height);
                // Scaling with rect height keeps world units per pixel the same as a full-height
                // view of size fullSize.
                float size = fullSize * rect.height;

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
