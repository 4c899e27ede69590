/*
 * Bobs the body up and down around its starting local position, alternating between half the
 * amplitude below and above it, while the component is enabled.
 */
using UnityEngine;
using System.Collections;

public class BodyMover : MonoBehaviour {

	public float speed = 100f;
	public float amplitude = 2f;

	public Transform body;
	private Coroutine cor;

	void OnEnable() {cor = StartCoroutine(MyUpdate());}

	void OnDisable() {StopCoroutine(cor);}
	
	private IEnumerator MyUpdate()
	{
		Vector3 localPos = body.localPosition;
		bool additionalDone = false;
		while(true)
		{
			body.localPosition = additionalDone? localPos + Vector3.up * amplitude/2: localPos - Vector3.up * amplitude/2;
			additionalDone = !additionalDone;
			// Each step lasts 5/speed seconds, so the default speed of 100 gives a 0.05 s step.
			yield return new WaitForSeconds(5f/speed);
		}
	}

}
