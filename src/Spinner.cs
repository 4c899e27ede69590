/*
 * Loops the sprite through frames loader1 to loader12 forever, one frame every 1/speed seconds.
 */
using System.Collections;
using UnityEngine;

public class Spinner : MonoBehaviour
{
	UISprite sprite;
	public float speed = 10;
	
	IEnumerator Start()
	{
		sprite = GetComponent<UISprite>();
		for(int i=1;;i++) {
			sprite.spriteName = "loader" + i;
			// After 12, the increment wraps back to loader1.
			if(i >= 12) i = 0;
			yield return new WaitForSeconds(1/speed);
		
		}
	}
}
