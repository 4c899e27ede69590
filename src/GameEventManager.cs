/*
 * Central static event hub: UI and gameplay code call a Send method, which raises the matching
 * static event for every subscribed handler. Subscribers such as AudioRuler and
 * BannerImpressionShower add their handlers in OnEnable and remove them in OnDisable, because a
 * static event holds a reference to each handler's object until the handler is removed. Handlers
 * run synchronously, in subscription order, inside the Send call.
 */
using UnityEngine;

public class GameEventManager : MonoBehaviour 
{

    /// <summary>
    /// Delegate signatures for the events below; each Send method passes its argument through
    /// unchanged.
    /// </summary>
    public delegate void Alert();
    public delegate void BoolDelegate(bool b);
    public delegate void FloatDelegate(float p);
    public delegate void SeasonDelegate(Season season);
    public delegate void CarDelegate(Cars car);
    public delegate void IntDelegate(int i);
    public delegate void HealthStatusDelegate(HealthStatus status);
    public delegate void StringDelegate(string name);

    /// <summary>
    /// These events are static, so they belong to no instance and keep their subscribers across
    /// scene loads until the handlers are removed.
    /// </summary>
    public static event BoolDelegate left;
    public static event BoolDelegate right;
    public static event BoolDelegate spriteLeft;
    public static event BoolDelegate spriteRight;
    public static event BoolDelegate boost;
    public static event BoolDelegate pause;
    public static event Alert pauseBut;
    public static event Alert musicBut;
    public static event Alert soundBut;
    public static event Alert restartBut;
    public static event Alert resumeBut;
    public static event IntDelegate upScore;
    public static event IntDelegate finalScore;
    public static event Alert playBut;
    public static event CarDelegate carToRun;
    public static event Alert selectCarBut;
    public static event Alert startGameBut;
    public static event FloatDelegate changeHealth;
    public static event HealthStatusDelegate healthStatus;
    public static event Alert redFlash;
    public static event IntDelegate gameDifficulty;
    public static event Alert buyVAN;
    public static event Alert buyPICKUP;
    public static event Alert buySPORT;
    public static event Alert proceedBut;
    public static event StringDelegate userName;
    public static event Alert confirmNameBut;
    public static event SeasonDelegate gameSeason;
    public static event Alert gameOver;
    public static event Alert updateList;
    public static event Alert showFSBanner;
    public static event Alert buyCat;
    public static event Alert cancelCat;
    public static event Alert showCat;
    public static event Alert showDirectBuy;
    public static event Alert buyDirectBuy;
    public static event Alert cancelDirectBuy;

    /// <summary>
    /// Each Send method checks for null first, because raising an event with no subscribers would
    /// throw NullReferenceException; with no subscribers the call does nothing.
    /// </summary>
    public static void SendLeft(bool pressed)
    {
        if (left != null)
        {
            left(pressed);
        }
    }

    public static void SendRight(bool pressed)
    {
        if (right != null)
        {
            right(pressed);
        }
    }

    public static void SendSpriteLeft(bool active)
    {
        if (spriteLeft != null)
        {
            spriteLeft(active);
        }
    }

    public static void SendSpriteRight(bool active)
    {
        if (spriteRight != null)
        {
            spriteRight(active);
        }
    }

    public static void SendSeason(Season season)
    {
        if (gameSeason != null)
        {
            gameSeason(season);
        }
    }

    public static void SendGameOver()
    {
        if (gameOver != null)
        {
            gameOver();
        }
    }

    public static void SendBoost(bool burn)
    {
        if (boost != null)
        {
            boost(burn);
        }
    }

    public static void SendPauseButClick()
    {
        if (pauseBut != null)
        {
            pauseBut();
        }
    }

    /// <summary>
    /// Carries a status flag, unlike SendPauseButClick, which only signals the button press; the
    /// two are separate events with separate subscribers.
    /// </summary>
    public static void SendPause(bool status)
    {
        if (pause != null)
        {
            pause(status);
        }
    }

    /// <summary>
    /// AudioRuler subscribes SetSoundBut here, so this call mutes or restores the sound volume.
    /// </summary>
    public static void SendSoundButClick()
    {
        if (soundBut != null)
        {
            soundBut();
        }
    }

    /// <summary>
    /// Triggers AudioRuler.SetMusicBut, which toggles the stored music volume.
    /// </summary>
    public static void SendMusicButClick()
    {
        if (musicBut != null)
        {
            musicBut();
        }
    }

    public static void SendRestartButClick()
    {
        if (restartBut != null)
        {
            restartBut();
        }
    }

    public static void SendResumeButClick()
    {
        if (resumeBut != null)
        {
            resumeBut();
        }
    }

    /// <summary>
    /// Both score events pass a single int straight to their handlers; nothing here stores or
    /// checks it.
    /// </summary>
    public static void SendUpScore(int addValue)
    {
        if (upScore != null)
        {
            upScore(addValue);
        }
    }

    public static void SendFinalScore(int value)
    {
        if (finalScore != null)
        {
            finalScore(value);
        }
    }

    public static void SendPlayButClick()
    {
        if (playBut != null)
        {
            playBut();
        }
    }

    /// <summary>
    /// Passes the chosen Cars value to each subscriber; the event stores nothing, so a listener
    /// that subscribes later never receives it.
    /// </summary>
    public static void SendCarToRun(Cars car)
    {
        if (carToRun != null)
        {
            carToRun(car);
        }
    }

    public static void SendSelectCarButClick()
    {
        if (selectCarBut != null)
        {
            selectCarBut();
        }
    }

    public static void SendStartGameButClick()
    {
        if (startGameBut != null)
        {
            startGameBut();
        }
    }

    /// <summary>
    /// The float is passed through unchanged; no range is enforced here.
    /// </summary>
    public static void SendChangeHealth(float percent)
    {
        if (changeHealth != null)
        {
            changeHealth(percent);
        }
    }

    public static void SendHealthStatus(HealthStatus status)
    {
        if (healthStatus != null)
        {
            healthStatus(status);
        }
    }

    public static void SendRedFlash()
    {
        if (redFlash != null)
        {
            redFlash();
        }
    }

    public static void SendGameDifficulty(int value)
    {
        if (gameDifficulty != null)
        {
            gameDifficulty(value);
        }
    }

    public static void SendBuyVAN()
    {
        if (buyVAN != null)
        {
            buyVAN();
        }
    }

    public static void SendBuyPICKUP()
    {
        if (buyPICKUP != null)
        {
            buyPICKUP();
        }
    }

    public static void SendBuySPORT()
    {
        if (buySPORT != null)
        {
            buySPORT();
        }
    }

    public static void SendProceedBut()
    {
        if (proceedBut != null)
        {
            proceedBut();
        }
    }

    /// <summary>
    /// The string is forwarded as given, including null or empty; any checking is left to the
    /// handlers.
    /// </summary>
    public static void SendUserName(string name)
    {
        if (userName != null)
        {
            userName(name);
        }
    }

    public static void SendConfirmNameBut()
    {
        if (confirmNameBut != null)
        {
            confirmNameBut();
        }
    }

    public static void SendUpdateList()
    {
        if (updateList != null)
        {
            updateList();
        }
    }

    /// <summary>
    /// BannerImpressionShower listens here and shows an interstitial on every call, so each call
    /// can show one ad.
    /// </summary>
    public static void SendShowFSBanner()
    {
        if (showFSBanner != null)
        {
            showFSBanner();
        }
    }

    /// <summary>
    /// The remaining purchase-dialog events follow the same pattern: one parameterless event per
    /// action, raised only when at least one handler is attached.
    /// </summary>
    public static void SendBuyCat()
    {
        if (buyCat != null)
        {
            buyCat();
        }
    }

    public static void SendCancelCat()
    {
        if (cancelCat != null)
        {
            cancelCat();
        }
    }

    public static void SendShowCat()
    {
        if (showCat != null)
        {
            showCat();
        }
    }

    public static void SendShowDirectBuy()
    {
        if (showDirectBuy != null)
        {
            showDirectBuy();
        }
    }

    public static void SendBuyDirectBuy()
    {
        if (buyDirectBuy != null)
        {
            buyDirectBuy();
        }
    }

    public static void SendCancelDirectBuy()
    {
        if (cancelDirectBuy != null)
        {
            cancelDirectBuy();
        }
    }
}
