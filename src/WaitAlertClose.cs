/*
 * Raises the static closeClick event from OnClick, and does nothing when no listener is attached.
 */
using UnityEngine;

public class WaitAlertClose : MonoBehaviour {
    public delegate void CloseClick();
    public static event CloseClick closeClick;
    
    void OnClick()
    {
        if (closeClick != null)
        {
            closeClick();
        }
    }
}
