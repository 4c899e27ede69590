/*
 * Fills the label on this object with the restore-purchases string from Words when it starts.
 */
using UnityEngine;

public class RestorePurchasesText : MonoBehaviour {

	void Start()
	{
		GetComponent<UILabel>().text = Words.restore_purchases;
	}
	
}
