/*
 * Erases all saved PlayerPrefs data as soon as this component wakes.
 */
using UnityEngine;

public class PlayerPrefsCleaner : MonoBehaviour
{
	void Awake ()
    {
        PlayerPrefs.DeleteAll();
	}
}
