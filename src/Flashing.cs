/*
 * Ramps the attached UI sprite from white to red and back, one step per frame, each time the
 * red-flash game event fires, then resets it to white. At the peak (t = 5) the color is (0.8, 0,
 * 0); the whole flash spans eleven frames.
 */
using UnityEngine;
using System.Collections;

public class Flashing : MonoBehaviour
{
    UISprite sprite;
    Coroutine cor;

	void Start ()
    {
        sprite = GetComponent<UISprite>();
        sprite.color = new Color(1f, 1f, 1f, 1f);
	}
	
    void OnEnable()
    {
        GameEventManager.redFlash += SetFlash;
    }

    void OnDisable()
    {
        GameEventManager.redFlash -= SetFlash;
    }

    void SetFlash()
    {
        // Stopping the running flash first keeps two ramps from writing the color in the same
        // frame.
        if (cor != null)
            StopCoroutine(cor);

        cor = StartCoroutine(IEFlash());
    }

    IEnumerator IEFlash()
    {
        for (float t = 0; t < 5; t++)
        {
            sprite.color = new Color((5 - t / 5) / 5, (5 - t) / 5, (5 - t) / 5, 1);
            yield return null;
        }

        for (float t = 5; t > -1; t--)
        {
            sprite.color = new Color((5 - t / 5) / 5, (5 - t) / 5, (5 - t) / 5, 1);
            yield return null;
        }

        sprite.color = new Color(1f, 1f, 1f, 1f);
        yield return null;
        cor = null;
    }
}
