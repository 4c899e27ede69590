/*
 * Moves the object through the coords positions in a loop, one every 0.1 seconds. Because k
 * advances before use, the loop starts at the second entry.
 */
using UnityEngine;
using System.Collections;

public class PlayButAnimator : MonoBehaviour
{
    public Vector3[] coords;
    int k;
    
    void Start ()
    {
        StartCoroutine(MyUpdate());
    }
	
	IEnumerator MyUpdate()
    {
        while (true)
        {
            if (k < coords.Length - 1)
                k++;
            else
                k = 0;
            transform.localPosition = coords[k];
            yield return new WaitForSeconds(.1f);
        }
    }
}
