/*
 * Steps the wheel sprite through "wheel1" to "wheel3" at a rate tied to road speed.
 */
using UnityEngine;
using System.Collections;

public class WheelMover : MonoBehaviour
{

    public RoadMoving roadMoving;
    public float wheelSpeedMultiplier = 1;
    UISprite wheel;
    Coroutine cor;

    void OnEnable()
    {
        wheel = GetComponent<UISprite>();
        cor = StartCoroutine(MyUpdate());
    }

    void OnDisable()
    {
        StopCoroutine(cor);
    }

    IEnumerator MyUpdate()
    {
        int k = 1;
        while (true)
        {
	        // k cycles 1, 2, 3 and is reset before use once it passes 3.
	        if(k > 3)
	        {
                k = 1;
            }
	        wheel.spriteName = "wheel"+k;
	        k++;
            if (roadMoving.speed != 0)
            {
                // Four frames per unit of speed: speed 10 with multiplier 1 waits 1/40 = 0.025 s
                // per frame, while zero speed uses a fixed 0.5 s.
                yield return new WaitForSeconds(1.0f / (4.0f * roadMoving.speed * wheelSpeedMultiplier));
            }
            else
            {
				yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
