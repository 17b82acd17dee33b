/*
 * Extends Result so a loaded-statistics result carries both a status and the player's statistics
 * object.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Interface Stats_LoadPlayerStatsResult
    /// </summary>
    public interface Stats_LoadPlayerStatsResult:Result
    {


        Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();

    }
}
