/*
 * Stores player progress and purchase flags in Unity PlayerPrefs through paired static setters and
 * getters, and each pair shares one string key. Purchase-style flags are only ever written as 1
 * and are read back with a default of 0, so 0 means never set. None of these methods calls
 * PlayerPrefs.Save, so the values reach disk when Unity flushes PlayerPrefs or when another caller
 * saves.
 */
using UnityEngine;

public class AppInfo : MonoBehaviour 
{
    #region Vars

    private static string[,] topWorldList = new string[100, 20];
    private static string deviceType = "iOS";
    private static string deviceID = string.Empty;

    private static string innerID = "ios.000000.app-store";
    private static string uid = string.Empty;

    private static string userName = string.Empty;
    private static string userCountry = string.Empty;
    private static string userSex = string.Empty;

    private static bool applyScore = true;

    private static int uniqueGhosts = 0;
    private static int plasma = 0;
    private static int gold = 0;
    private static int totalGhosts = 0;
    private static int userLevel = 0;
    private static int experience = 0;

    #endregion

    #region Methods

    public static void SetName(string name)
    {
        PlayerPrefs.SetString("Name", name);
    }

    public static string GetName()
    {
        return PlayerPrefs.GetString("Name", string.Empty);
    }

    /// <summary>
    /// Overwrites the stored value every time, so a caller that wants to keep only higher scores
    /// must compare against GetBestScore first.
    /// </summary>
    public static void SetBestScore(int score)
    {
        PlayerPrefs.SetInt("BestScore", score);
    }

    public static int GetBestScore()
    {
        return PlayerPrefs.GetInt("BestScore", 0);
    }

    public static void SetCurrentCar(int id)
    {
        PlayerPrefs.SetInt("CurrentCar", id);
    }

    public static int GetCurrentCar()
    {
        return PlayerPrefs.GetInt("CurrentCar", 0);
    }

    /// <summary>
    /// The key is built per car, so id 3 writes Car3; no method here resets a single car back to 0.
    /// </summary>
    public static void SetBuyCar(int id)
    {
        PlayerPrefs.SetInt("Car" + id, 1);
    }

    public static int GetBuyCar(int id)
    {
        return PlayerPrefs.GetInt("Car" + id, 0);
    }

    public static void SetBuyVAN()
    {
        PlayerPrefs.SetInt("VAN", 1);
    }

    public static int GetBuyVAN()
    {
        return PlayerPrefs.GetInt("VAN", 0);
    }

    public static void SetBuyPICKUP()
    {
        PlayerPrefs.SetInt("PICKUP", 1);
    }

    public static int GetBuyPICKUP()
    {
        return PlayerPrefs.GetInt("PICKUP", 0);
    }

    public static void SetBuySPORT()
    {
        PlayerPrefs.SetInt("SPORT", 1);
    }

    public static int GetBuySPORT()
    {
        return PlayerPrefs.GetInt("SPORT", 0);
    }

    /// <summary>
    /// Like the other Set flags, this records 1, and only DeleteAllData clears it again.
    /// </summary>
    public static void SetNoAds()
    {
        PlayerPrefs.SetInt("NoAds", 1);
    }

    public static int GetNoAds()
    {
        return PlayerPrefs.GetInt("NoAds", 0);
    }

    public static void SetFullPack()
    {
        PlayerPrefs.SetInt("FullPack", 1);
    }

    public static int GetFullPack()
    {
        return PlayerPrefs.GetInt("FullPack", 0);
    }

    public static void SetRestorePurchases()
    {
        PlayerPrefs.SetInt("RestorePurchases", 1);
    }

    public static int GetRestorePurchases()
    {
        return PlayerPrefs.GetInt("RestorePurchases", 0);
    }
    
    /// <summary>
    /// Clears every PlayerPrefs key for the app, not just the ones above. AudioRuler's playFirst
    /// and volume keys are cleared too, so its next GetSettings call applies the 0.5 defaults
    /// again.
    /// </summary>
    public static void DeleteAllData()
    {
        PlayerPrefs.DeleteAll();
    }
    #endregion

    /// <summary>
    /// Marks that the first launch has happened; GetFirstLaunchLoaded returns 0 until this is
    /// called.
    /// </summary>
    public static void SetFirstLaunchLoaded()
    {
        PlayerPrefs.SetInt("FirstLaunchLoad", 1);
    }

    public static int GetFirstLaunchLoaded()
    {
        return PlayerPrefs.GetInt("FirstLaunchLoad", 0);
    }
}
