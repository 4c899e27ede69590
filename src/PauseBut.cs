/*
 * Sends the pause-button game event when this widget is clicked.
 */
using UnityEngine;

public class PauseBut : MonoBehaviour
{
    void OnClick()
    {
        GameEventManager.SendPauseButClick();
    }
}
