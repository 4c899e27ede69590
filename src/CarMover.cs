/*
 * Moves the car between fixed lane positions on left and right events and drives the shared road
 * speed from a coroutine that ticks every 0.1 s. A lane change updates the lane index at once,
 * tweens the car there over offsetTime, and blocks further moves until it ends. Sprite events are
 * sent on each side of the move. The speed loop accelerates during play, reports score once the
 * start event arrives, holds zero during pause, and runs down after game over.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class CarMover : MonoBehaviour
{
    public RoadMoving roadMoving;
    public Transform[] trafficLines;
    [Header("Read-Only:")]
    public int currentTrafficLineElementId;
    /// <summary>
    /// trafficLines needs more entries than this index: at least 4 for the default of 3.
    /// </summary>
    public int startLineElementId = 3;
    public float offsetTime = 0.25f;
    public float baseSpeed = 10.0f;
    public float maxSpeed = 16.0f;
    /// <summary>
    /// CarCollisionDetector subtracts this from each obstacle's damage.
    /// </summary>
    public float armor = 5;
    public LeanTweenType tweenType = LeanTweenType.easeInOutSine;

    bool canMove;
    bool gameOver;
    bool gameStarted;

    Transform _car;

    Coroutine cor;
    bool pause;

    void OnEnable()
    {
        pause = false;
        canMove = true;
        gameOver = false;
        gameStarted = false;
        _car = transform;
        _car.position = trafficLines[startLineElementId].position;
        currentTrafficLineElementId = startLineElementId;
        cor = StartCoroutine(IERoadMovingSpeed());

        GameEventManager.left += MoveLeft;
        GameEventManager.right += MoveRight;
        GameEventManager.gameOver += GameOver;
        GameEventManager.pause += SetPause;
        GameEventManager.startGameBut += StartGame;
    }

    void OnDisable()
    {
        GameEventManager.left -= MoveLeft;
        GameEventManager.right -= MoveRight;
        GameEventManager.gameOver -= GameOver;
        GameEventManager.pause -= SetPause;
        GameEventManager.startGameBut -= StartGame;
        if(cor != null) StopCoroutine(cor);
    }   

    void StartGame()
    {
        gameStarted = true;
    }

    void SetPause(bool status)
    {
        pause = status;
    }

    void GameOver()
    {
        gameOver = true;
    }

    void MoveLeft(bool keyPressed)
    {
        // Acts only on a press (true) and only while no move runs; at lane 0 a left press is
        // ignored.
        if (canMove && keyPressed && (currentTrafficLineElementId > 0))
        {
            currentTrafficLineElementId--;
            StartCoroutine(DoMove(false));
        }
    }
		
    void MoveRight(bool keyPressed)
    {
        if (canMove && keyPressed && (currentTrafficLineElementId < trafficLines.Length - 1))
        {
            currentTrafficLineElementId++;
            StartCoroutine(DoMove(true));
        }
    }

    IEnumerator DoMove(bool right)
    {
        SoundPlay.instance.Turn();
        canMove = false;
        if(right)
        {
            GameEventManager.SendSpriteRight(true);
        }
        else
        {
            GameEventManager.SendSpriteLeft(true);
        }
        
        LeanTween.move(_car.gameObject, trafficLines[currentTrafficLineElementId].position,offsetTime ).setEase(tweenType);
        yield return new WaitForSeconds(offsetTime);
        if(right)
        {
            GameEventManager.SendSpriteRight(false);
        }
        else
        {
            GameEventManager.SendSpriteLeft(false);
        }
        canMove = true;
    }

    /// <summary>
    /// Starting it resets speed to baseSpeed. During play, +0.06 per tick is 0.6 per second, so
    /// going from 10 to 16 takes about 10 s; above maxSpeed it gains +0.01 per tick up to 50. The
    /// score sent is the speed truncated to an int, so 16.9 sends 16.
    /// </summary>
    IEnumerator IERoadMovingSpeed()
    {
        roadMoving.speed = baseSpeed;
        while(true)
        {
            if (!gameOver && !pause)
            {
                if (roadMoving.speed <= maxSpeed)
                {
	                roadMoving.speed+= 0.06f;
                }
                else if (roadMoving.speed <= 50.0f)
                {
                    roadMoving.speed+= 0.01f;
                }

                if(gameStarted)
                    GameEventManager.SendUpScore((int)roadMoving.speed);
            }
            else if (pause)
            {
                // Pause holds speed at zero; PauseOperator saved it at pause and restores it on
                // resume.
                roadMoving.speed = 0.0f;
            }
            else if (gameOver)
            {
                // Also catches a speed that is already below zero.
                if (roadMoving.speed <= 0.0f)
                {
                    roadMoving.speed = 0.0f;
                }
                else
                {
                    // After game over speed drops by 1 per tick; a speed of 2.5 goes 1.5, 0.5,
                    // then zero.
                    roadMoving.speed = Mathf.Max(0.0f, roadMoving.speed - 1.0f);
                }   
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
