/*
 * Cycles the object's uniform scale through scales, one step every 0.2 s while enabled; k keeps
 * its value across disable, so the cycle resumes where it stopped.
 */
using UnityEngine;
using System.Collections;

public class CupScaleAni : MonoBehaviour
{

    public float[] scales;
    int k;
    Coroutine cor;
    void OnEnable()
    {
        cor = StartCoroutine(MyUpdate());
    }
    void OnDisable()
    {
        if(cor != null) StopCoroutine(cor);
    }
    IEnumerator MyUpdate()
    {
        while(true)
        {
            // k starts at 0 and advances before use, so the first scale shown is scales[1]; with
            // one entry it stays at scales[0].
            if(k < scales.Length - 1)
            {
                k++;
            }
            else
            {
                k = 0;
            }
            transform.localScale = Vector3.one * scales[k];
            yield return new WaitForSeconds(0.2f);
        }
    }
}
