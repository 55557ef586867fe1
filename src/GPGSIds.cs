/// <summary>
/// The game's achievement and leaderboard ids on the sign-in service. The ids are placeholders,
/// like the other service ids in the code.
/// </summary>
public static class GPGSIds
{
    public const string achievement_skip_level = "ACHIEVEMENT_SKIP_LEVEL_ID";
    public const string achievement_use_swarm = "ACHIEVEMENT_USE_SWARM_ID";
    public const string achievement_use_flood = "ACHIEVEMENT_USE_FLOOD_ID";
    public const string achievement_use_landslide = "ACHIEVEMENT_USE_LANDSLIDE_ID";
    public const string achievement_use_wind = "ACHIEVEMENT_USE_WIND_ID";
    public const string achievement_use_epidemic = "ACHIEVEMENT_USE_EPIDEMIC_ID";
    public const string achievement_use_wardrobe = "ACHIEVEMENT_USE_WARDROBE_ID";
    public const string achievement_bit_10_levels = "ACHIEVEMENT_BIT_10_LEVELS_ID";
    public const string achievement_bit_30_levels = "ACHIEVEMENT_BIT_30_LEVELS_ID";
    public const string achievement_bit_50_levels = "ACHIEVEMENT_BIT_50_LEVELS_ID";
    public const string achievement_bit_100_levels = "ACHIEVEMENT_BIT_100_LEVELS_ID";
    public const string leaderboard_broken_eggs = "LEADERBOARD_BROKEN_EGGS_ID";
}
