/*
 * Hides a wheel by scaling it to zero while a lane-change sprite event is on, and shows it again
 * when the event turns off. The wheel stays visible during a boost, and game over hides it.
 */
using UnityEngine;

public class WheelDisabler : MonoBehaviour
{
    Transform _wheel;
    bool burning;
    void OnEnable()
    {
        _wheel = transform;
        GameEventManager.spriteLeft += HideWheel;
        GameEventManager.spriteRight += HideWheel;
        GameEventManager.boost += SetBurn;
        GameEventManager.gameOver += GameOver;
    }
    

    void OnDisable()
    {
        GameEventManager.spriteLeft -= HideWheel;
        GameEventManager.spriteRight -= HideWheel;
        GameEventManager.boost -= SetBurn;
        GameEventManager.gameOver -= GameOver;
    }

    void GameOver()
    {
        _wheel.localScale = Vector3.zero;
    }

    void SetBurn(bool burn)
    {
        burning = burn;
    }
   
    void HideWheel(bool hide)
    {
        // Boost takes precedence: while burning, the wheel is shown whatever hide says.
        if(burning)
        {
            _wheel.localScale = Vector3.one;
        }else if(hide)
        {
            _wheel.localScale = Vector3.zero;
        }
        else
        {
            _wheel.localScale = Vector3.one;
        }
    }
}
