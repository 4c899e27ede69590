/*
 * Sends the resume-button game event when this widget is clicked.
 */
using UnityEngine;

public class ResumeBut : MonoBehaviour
{
    void OnClick()
    {
        GameEventManager.SendResumeButClick();
    }
}
