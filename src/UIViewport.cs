using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it render to the specified region of the screen, just like a viewport.
/// For a 3rd-person game, this functionality can be used to make side-by-side 1st-3rd person cameras.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            // The camera renders only while the topLeft marker is active in the hierarchy.
            if(topLeft.gameObject.activeInHierarchy)
            {
                Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
    
                // Screen y grows upward, so the rect's bottom comes from bottomRight. On a
                // 1000x1000 screen, tl (100,500) and br (300,200) give x 0.1, y 0.2, w 0.2, h 0.3.
                Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
                    // A full-height region gets fullSize; half height gets half.
                    float val = fullSize * rect.height;
    
    
                if (rect != mCam.rect) mCam.rect = rect;
                if (mCam.orthographicSize != val) mCam.orthographicSize = val;
                mCam.enabled = true;
            }
            else mCam.enabled = false;

        }
    }
}
