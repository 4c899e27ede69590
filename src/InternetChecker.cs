using UnityEngine;

/// <summary>
/// Keeps the static internetOn up to date with the device's network.
/// </summary>
public class InternetChecker : MonoBehaviour
{
    public static bool internetOn;

    void Update()
    {
        internetOn = Application.internetReachability != NetworkReachability.NotReachable;
    }
}
