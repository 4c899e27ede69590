/*
 * Forwards press and release of this widget as the left game event.
 */
using UnityEngine;

public class LeftBut : MonoBehaviour
{
    void OnPress(bool isPressed)
    {
        GameEventManager.SendLeft(isPressed);
    }
}
