/*
 * Fades this object's sprite out after ten true left or right events, counting them only while the
 * component is enabled.
 */
using UnityEngine;
using System.Collections;

public class LRButHider : MonoBehaviour 
{
	UISprite sprite;
	int cnt;
	void Start () 
	{
		sprite = GetComponent<UISprite>();
	}


	void OnEnable()
	{
		GameEventManager.right += Action;
		GameEventManager.left += Action;
	}
	
	void OnDisable()
	{
		GameEventManager.right -= Action;
		GameEventManager.left -= Action;
	}

	void Action(bool b)
	{
		if(b)
		{
			cnt ++;
			// The count never resets, so only the tenth event starts the fade.
			if(cnt == 10)
			{
				StartCoroutine (FadeOut());
			}
		}
	}

	IEnumerator FadeOut () 
	{
		var i = 10f;
		// Alpha steps from 1.0 to 0.0 over eleven steps, 0.1 seconds apart.
		while(i > -1)
		{
			sprite.color = new Color(1.0f, 1.0f, 1.0f, i * 0.1f);
			yield return new WaitForSeconds(0.1f);
			i--;
		}
		yield return null;
	}
}
