/// <summary>
/// Names the Play Games achievement and leaderboard identifiers as compile-time constants, six
/// achievements and three leaderboards, so reporting calls can use a name instead of a string
/// literal.
/// </summary>
public static class PlayConstants
{
    public const string achievement_pro_gamer = "ACHIEVEMENT_PRO_GAMER_ID";
    public const string achievement_expert = "ACHIEVEMENT_EXPERT_ID";
    public const string achievement_first_heart = "ACHIEVEMENT_FIRST_HEART_ID";
    public const string achievement_level_2_unlocked = "ACHIEVEMENT_LEVEL_2_UNLOCKED_ID";
    public const string achievement_level_3_unlocked = "ACHIEVEMENT_LEVEL_3_UNLOCKED_ID";
    public const string achievement_level_4_unlocked = "ACHIEVEMENT_LEVEL_4_UNLOCKED_ID";
    public const string leaderboard_high_scores = "LEADERBOARD_HIGH_SCORES_ID";
    public const string leaderboard_total_games = "LEADERBOARD_TOTAL_GAMES_ID";
    public const string leaderboard_total_score = "LEADERBOARD_TOTAL_SCORE_ID";
}
