/*
 * Shows and hides a waiting overlay by scaling root to one or zero. Purchaser's showWait and
 * closeWait events and WaitAlertClose's button event drive it, and Start hides it so it begins
 * closed.
 */
using UnityEngine;

public class WaitAlert : MonoBehaviour {
    public Transform root;

	// Use this for initialization
	void Start () {
        Close();
	}

    void OnEnable()
    {
        Purchaser.showWait += Show;
        Purchaser.closeWait += Close;
        WaitAlertClose.closeClick += Close;
    }

    void OnDisable()
    {
        Purchaser.showWait -= Show;
        Purchaser.closeWait -= Close;
        WaitAlertClose.closeClick -= Close;
    }

    void Show()
    {
        root.localScale = Vector3.one;
        Debug.Log("Show wait");
    }

    void Close()
    {
        root.localScale = Vector3.zero;
        Debug.Log("Close wait");
    }
}
