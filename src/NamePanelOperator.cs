/*
 * After game over, waits two seconds and shows the name-entry panel if the first-launch flag reads
 * zero, setting that flag first. Otherwise it sends the name confirmation event itself after the
 * same delay. Any confirmation hides the panel by zeroing its alpha.
 */
using UnityEngine;
using System.Collections;

public class NamePanelOperator : MonoBehaviour {

	public UIPanel enterNameUI;
	
	private void Awake()
	{
		//hide ui on start
		Close();
	}
	
	private void OnEnable()
	{
		GameEventManager.gameOver += Show;
		GameEventManager.confirmNameBut += Close;
	}
	
	private void OnDisable()
	{
		GameEventManager.gameOver -= Show;
		GameEventManager.confirmNameBut -= Close;
	}
	
	private void Show()
	{
		if (AppInfo.GetFirstLaunchLoaded() == 0)
		{
			AppInfo.SetFirstLaunchLoaded();
			StartCoroutine(IEShow());
		}
		else StartCoroutine(IESkip());
	}
	
	private void Close()
	{
		enterNameUI.alpha = 0f;
	}
	
	private IEnumerator IEShow()
	{
		yield return new WaitForSeconds(2f);
		enterNameUI.alpha = 1f;
	}
	
	private IEnumerator IESkip() 
	{
		yield return new WaitForSeconds(2f);
		GameEventManager.SendConfirmNameBut();
	}
	
}
