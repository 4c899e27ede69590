/*
 * Sends the restart-button game event when this widget is clicked.
 */
using UnityEngine;

public class RestartBut : MonoBehaviour
{
    void OnClick ()
    {
        GameEventManager.SendRestartButClick();
    }
}
