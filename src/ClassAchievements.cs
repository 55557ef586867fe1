/*
 * Keeps a fixed table of the game's named achievements and reports them through Social.
 * MakeAchiByName looks a name up in a newly built table, marks that entry made and reports it;
 * UpdateAchievementsAndLeaderboards reports every entry whose isMade is 1, then the broken-egg
 * score. Both go through ReportAchi, which sends nothing while the local user is signed out.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's achievements by name. Each is saved made in PlayerPrefs under its name and reported
/// to the sign-in service while the player is signed in.
/// </summary>
public class ClassAchievements
{
    /// <summary>
    /// Each name is both the dictionary key and the third argument given to its ClassAchi.
    /// </summary>
    public static string SKIP_LEVEL = "SKIP_LEVEL";
    public static string USE_SWARM = "USE_SWARM";
    public static string USE_FLOOD = "USE_FLOOD";
    public static string USE_LANDSLIDE = "USE_LANDSLIDE";
    public static string USE_WIND = "USE_WIND";
    public static string USE_EPIDEMIC = "USE_EPIDEMIC";
    public static string USE_WARDROBE = "USE_WARDROBE";
    public static string BIT_10_LEVELS = "BIT_10_LEVELS";
    public static string BIT_30_LEVELS = "BIT_30_LEVELS";
    public static string BIT_50_LEVELS = "BIT_50_LEVELS";
    public static string BIT_100_LEVELS = "BIT_100_LEVELS";

    // Made anew on each use, so the made flags are read from PlayerPrefs as they are now.
    static Dictionary<string, ClassAchi> GetAchievements()
    {
        Dictionary<string, ClassAchi> arrAchi = new Dictionary<string, ClassAchi>();
        // Every entry is built with 1 as its steps, so ReportAchi never divides by zero here.
        arrAchi[SKIP_LEVEL] = new ClassAchi(GPGSIds.achievement_skip_level, 1, SKIP_LEVEL);
        arrAchi[USE_SWARM] = new ClassAchi(GPGSIds.achievement_use_swarm, 1, USE_SWARM);
        arrAchi[USE_FLOOD] = new ClassAchi(GPGSIds.achievement_use_flood, 1, USE_FLOOD);
        arrAchi[USE_LANDSLIDE] = new ClassAchi(GPGSIds.achievement_use_landslide, 1, USE_LANDSLIDE);
        arrAchi[USE_WIND] = new ClassAchi(GPGSIds.achievement_use_wind, 1, USE_WIND);
        arrAchi[USE_EPIDEMIC] = new ClassAchi(GPGSIds.achievement_use_epidemic, 1, USE_EPIDEMIC);
        arrAchi[USE_WARDROBE] = new ClassAchi(GPGSIds.achievement_use_wardrobe, 1, USE_WARDROBE);
        arrAchi[BIT_10_LEVELS] = new ClassAchi(GPGSIds.achievement_bit_10_levels, 1, BIT_10_LEVELS);
        arrAchi[BIT_30_LEVELS] = new ClassAchi(GPGSIds.achievement_bit_30_levels, 1, BIT_30_LEVELS);
        arrAchi[BIT_50_LEVELS] = new ClassAchi(GPGSIds.achievement_bit_50_levels, 1, BIT_50_LEVELS);
        arrAchi[BIT_100_LEVELS] = new ClassAchi(GPGSIds.achievement_bit_100_levels, 1, BIT_100_LEVELS);
        return arrAchi;
    }

    public static void MakeAchiByName(string nameAchi)
    {
        ClassAchi achi;
        // An unknown name returns with nothing marked or reported.
        if (!GetAchievements().TryGetValue(nameAchi, out achi))
        {
            return;
        }
        // The entry is marked even while signed out; ReportAchi then sends nothing, and
        // UpdateAchievementsAndLeaderboards is the call that resends made entries once signed in.
        achi.setMade();
        ReportAchi(achi);
    }

    /// <summary>
    /// Reports every made achievement and the broken-egg count; does nothing signed out.
    /// </summary>
    public static void UpdateAchievementsAndLeaderboards()
    {
        // Returning here also skips the leaderboard score below, not only the achievements.
        if (!Social.localUser.authenticated)
        {
            return;
        }
        foreach (ClassAchi achi in GetAchievements().Values)
        {
            if (achi.isMade == 1)
            {
                ReportAchi(achi);
            }
        }
        // The score is sent after the achievements, and the callback ignores whether it succeeded.
        Social.ReportScore(Egg.GetCountBroken(), GPGSIds.leaderboard_broken_eggs, (bool success) => { });
    }

    static void ReportAchi(ClassAchi achi)
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }
        // Progress is a percent capped at 100: with steps 1, one step made gives 1 * 100 / 1 =
        // 100, and none made gives 0.
        double progress = Mathf.Min(100f, achi.GetStepsMade() * 100f / achi.steps);
        Social.ReportProgress(achi.id, progress, (bool success) => { });
    }
}
