/*
 * Forwards press and release of this widget as the right game event.
 */
using UnityEngine;

public class RightBut : MonoBehaviour
{
    void OnPress(bool isPressed)
    {
        GameEventManager.SendRight(isPressed);
    }
}
