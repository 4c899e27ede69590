/*
 * Counts seconds from each start press and sends a difficulty level once per second through the
 * game event manager. The level follows a fixed table in ten-second bands for the first 89
 * seconds. After that it depends on the count modulo 20.
 */
using UnityEngine;
using System.Collections;

public class GameTimer : MonoBehaviour
{
    int time;
    Coroutine cor;

	void Start ()
    {
        time = 0;
	}

    void OnEnable()
    {
        GameEventManager.startGameBut += Begin;
    }

    void OnDisable()
    {
        GameEventManager.startGameBut -= Begin;
    }

    void Begin()
    {
        // A new start press stops the earlier timer, so the schedule starts again from the first
        // second.
        if (cor != null) StopCoroutine(cor);
        cor = StartCoroutine(IEGameTimer());
    }

    IEnumerator IEGameTimer()
    {
        // Reset here as well as in Start, so every restart counts from zero.
        time = 0;

        while (true)
        {
            // Incremented before the checks, so the first tick is second 1, which falls in the
            // below-20 band and sends level 3.
            time++;

            if (time < 20)
            {
                GameEventManager.SendGameDifficulty(3);
            }
            else if (time < 30)
            {
                GameEventManager.SendGameDifficulty(4);
            }
            else if (time < 40)
            {
                GameEventManager.SendGameDifficulty(3);
            }
            else if (time < 50)
            {
                GameEventManager.SendGameDifficulty(4);
            }
            else if (time < 60)
            {
                GameEventManager.SendGameDifficulty(3);
            }
            else if (time < 70)
            {
                GameEventManager.SendGameDifficulty(5);
            }
            else if (time < 80)
            {
                GameEventManager.SendGameDifficulty(4);
            }
            else if (time < 90)
            {
                GameEventManager.SendGameDifficulty(5);
            }
            else if ((time % 20) == 0)
            {
                GameEventManager.SendGameDifficulty(4);
            }
            else if ((time % 20) == 1)
            {
                GameEventManager.SendGameDifficulty(5);
            }

            yield return new WaitForSeconds(1.0f);
        }
    }
}
