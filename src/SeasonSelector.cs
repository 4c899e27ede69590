using UnityEngine;

/// <summary>
/// Keeps the chosen season in the static selectedSeason, which outlives scene loads.
/// </summary>
public class SeasonSelector : MonoBehaviour
{
    public static Season selectedSeason;

    void OnEnable()
    {
        GameEventManager.gameSeason += SetSeason;
    }

    void OnDisable()
    {
        GameEventManager.gameSeason -= SetSeason;
    }

    void SetSeason(Season season)
    {
        selectedSeason = season;
    }
}
