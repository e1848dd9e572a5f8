using UnityEngine;
/// <summary>
/// Play Games ids; HighScore.leaderboard defaults to leaderboard_ranking.
/// </summary>
public static class Ranking
{
    public const string achievement_beeem_alimentado = "YOUR_ACHIEVEMENT_ID_2";
    public const string achievement_bem_alimentado = "YOUR_ACHIEVEMENT_ID_1";
    public const string achievement_beeeem_alimentado = "YOUR_ACHIEVEMENT_ID_3";
    public const string leaderboard_ranking = "YOUR_LEADERBOARD_ID";
}
