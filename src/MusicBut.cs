/*
 * Sends the music-button game event when this widget is clicked.
 */
using UnityEngine;

public class MusicBut : MonoBehaviour
{
    void OnClick()
    {
        GameEventManager.SendMusicButClick();
    }
}
