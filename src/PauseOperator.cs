/*
 * Reacts to the pause, resume and restart button events. Pausing shows the pause panel, hides the
 * pause button and stores the road speed. Resuming hides the panel, writes the stored speed back
 * and restores the button. Each change broadcasts the pause state, and restart reloads the current
 * scene.
 */
using UnityEngine;

public class PauseOperator : MonoBehaviour
{
	public RoadMoving roadMoving;
	public UIPanel pauseUI;

	private float lastSpeed;
	private bool pause;

	public Transform pauseBut;

	private void Awake()
	{
		// Seeded from the road so that the UnPause call below writes back the current speed.
		lastSpeed = roadMoving.speed;
		pause = false;
		UnPause();
	}
	
	private void OnEnable()
	{
		GameEventManager.pauseBut += SetPause;
		GameEventManager.resumeBut += UnPause;
		GameEventManager.restartBut += Restart;
	}
	
	private void OnDisable()
	{
		GameEventManager.pauseBut -= SetPause;
		GameEventManager.resumeBut -= UnPause;
		GameEventManager.restartBut -= Restart;
	}
	
	private void SetPause()
	{
		pause = true;
		pauseUI.alpha = 1f;
		
		lastSpeed = roadMoving.speed;
		
		pauseBut.localScale = Vector3.zero;
		
		GameEventManager.SendPause(pause);
	}
	
	private void UnPause()
	{
		pause = false;
		pauseUI.alpha = 0f;

		roadMoving.speed = lastSpeed;
		
		pauseBut.localScale = Vector3.one;
		
		GameEventManager.SendPause(pause);
	}
	
	private void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
