/*
 * Forwards left and right arrow key presses and releases as left and right game events, true on
 * press and false on release.
 */
using UnityEngine;

public class InputDetector : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
            GameEventManager.SendLeft(true);
        else if (Input.GetKeyUp(KeyCode.LeftArrow))
            GameEventManager.SendLeft(false);

        if (Input.GetKeyDown(KeyCode.RightArrow))
            GameEventManager.SendRight(true);
        else if (Input.GetKeyUp(KeyCode.RightArrow))
            GameEventManager.SendRight(false);
	}
}
