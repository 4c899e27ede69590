/*
 * Waits a tenth of a second after starting, then unloads unused assets.
 */
using UnityEngine;
using System.Collections;

public class ResUnloader : MonoBehaviour
{
	IEnumerator Start ()
    {
        yield return new WaitForSeconds(0.1f);
        Resources.UnloadUnusedAssets();
	}
}
