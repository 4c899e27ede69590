/*
 * Marks cars 0 to 2 as bought and turns ads off, then loads the target scene once the custom
 * resource plugin calls back, or immediately if waiting is disabled.
 */
using UnityEngine;

public class PaidVersionActivator : MonoBehaviour
{

	public string sceneToGo = "game";
	public bool waitForCustomCodeLoaded = true;

	private void Awake()
	{
		for (int i = 0; i < 3; i++)
			AppInfo.SetBuyCar(i);
		AppInfo.SetNoAds();

		CustomCode.CustomResourcesManager.isInitPlugin(GoGameScene);
		if (!waitForCustomCodeLoaded) GoGameScene();
	}

	private void GoGameScene()
	{
		Application.LoadLevel(sceneToGo);
	}
}
