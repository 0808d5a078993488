namespace GooglePlayGames.BasicApi {
  /// <summary>
  /// The collections of leaderboards.
  /// </summary>
  public enum LeaderboardCollection {
    /// <summary>
    /// Scores from all players.
    /// </summary>
    Public = 1,
    /// <summary>
    /// Only scores from people in the player's circles.
    /// </summary>
    Social = 2,
  }
}
