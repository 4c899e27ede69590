/*
 * While enabled, turns the object about z by angleDelta every 0.2 seconds. After count + 1 steps
 * it snaps back to the angle read when the coroutine began and starts over, e.g. count 3 gives
 * four steps per cycle.
 */
using UnityEngine;
using System.Collections;

public class LightRotationAni : MonoBehaviour
{
    public float angleDelta;

    public int count;

    Coroutine cor;

    void OnEnable()
    {
        cor = StartCoroutine(MyUpdate());
    }

    void OnDisable()
    {
        if (cor != null)
            StopCoroutine(cor);
    }

    IEnumerator MyUpdate()
    {
        int i = 0;
        float oldAngle = transform.localEulerAngles.z;

        while (true)
        {
            if (i > count)
            {
                i = 0;
                transform.localRotation = Quaternion.Euler(0f, 0f, oldAngle);
            }

            float newAngle = transform.localEulerAngles.z - angleDelta;
            i++;

            transform.localRotation = Quaternion.Euler(0f, 0f, newAngle);
            yield return new WaitForSeconds(0.2f);
        }
    }
}
