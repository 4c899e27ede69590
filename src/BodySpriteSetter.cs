/*
 * Chooses the car body's sprite from game events. The health status picks the current default and
 * turn sprite names, and turn events show a turn sprite while the car is moving. While boosting,
 * only the default sprite is shown. OnEnable resets to the undamaged names and subscribes the
 * handlers, and OnDisable removes the same handlers.
 */
using UnityEngine;

[RequireComponent(typeof(CarMover))]
public class BodySpriteSetter : MonoBehaviour {

	public string leftTurnSpriteName = "blue_turn_l";
	public string rightTurnSpriteName = "blue_turn_r";
	public string defaultSpriteName = "blue";
	
	public string leftTurnSpriteName_Crash = "blue_crush_turn_l";
	public string rightTurnSpriteName_Crash = "blue_crush_turn_r";
	public string defaultSpriteName_Crash1 = "blue_crush1";
	public string defaultSpriteName_Crash2 = "blue_crush2";
	public string defaultSpriteName_Crash3 = "blue_crush3";
	
	public UISprite bodySprite;
	
	private string curLeftName;
	private string curRightName;
	private string curDefaultName;
	
	private CarMover carMover;
	
	/// <summary>
	/// Set by the boost event; while true, turn events show only the current default sprite.
	/// </summary>
	private bool burning;
	
	private void OnEnable()
	{
		// Reset here so a re-enabled car starts with undamaged, non-boosting sprite names.
		burning = false;
		curLeftName = leftTurnSpriteName;
		curRightName = rightTurnSpriteName;
		curDefaultName = defaultSpriteName;
		GameEventManager.spriteLeft += SetLeft;
		GameEventManager.spriteRight += SetRight;
		GameEventManager.boost += SetBurn;
		GameEventManager.healthStatus += SetSprites;
	}
	
	private void OnDisable()
	{
		GameEventManager.spriteLeft -= SetLeft;
		GameEventManager.spriteRight -= SetRight;
		GameEventManager.boost -= SetBurn;
		GameEventManager.healthStatus -= SetSprites;
	}

	/// <summary>
	/// Every level below VeryGood uses the shared crash turn sprites plus one of three crash
	/// defaults; with the default field values, Mid selects blue_crush2.
	/// </summary>
	private void SetSprites(HealthStatus status)
	{
		switch(status)
		{
			case HealthStatus.Bad: 
			curDefaultName = defaultSpriteName_Crash3;
			curLeftName = leftTurnSpriteName_Crash;
			curRightName = rightTurnSpriteName_Crash;
			break;
			case HealthStatus.Mid:
			curDefaultName = defaultSpriteName_Crash2;
			curLeftName = leftTurnSpriteName_Crash;
			curRightName = rightTurnSpriteName_Crash;
			break;
			case HealthStatus.Good:
			curDefaultName = defaultSpriteName_Crash1;
			curLeftName = leftTurnSpriteName_Crash;
			curRightName = rightTurnSpriteName_Crash;
			break;
			case HealthStatus.VeryGood:
			curDefaultName = defaultSpriteName;
			curLeftName = leftTurnSpriteName;
			curRightName = rightTurnSpriteName;
			break;
		}
		
		// Applied even when no case matches, which re-shows the current default sprite unchanged.
		bodySprite.spriteName = curDefaultName;
	}
	
	private void SetBurn(bool burn)
	{
		burning = burn;
	}
	
	private void SetLeft(bool isMoving)
	{
		// Releasing a turn (isMoving false) returns to the default sprite, as does any turn made
		// while boosting.
		if (burning) bodySprite.spriteName = curDefaultName;
		else if (isMoving) bodySprite.spriteName = curLeftName;
		else bodySprite.spriteName = curDefaultName;
	}
	
	private void SetRight(bool isMoving)
	{
		if (burning) bodySprite.spriteName = curDefaultName;
		else if (isMoving) bodySprite.spriteName = curRightName;
		else bodySprite.spriteName = curDefaultName;
	}
}
