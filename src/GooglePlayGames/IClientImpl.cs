namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;

    /// <summary>
    /// Progress for the given id is passed as a double. The result arrives through the bool
    /// callback instead of a return value, so callers must not treat the call's return as
    /// completion.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    /// <summary>
    /// An interface providing implementation functionality for PlayGamesPlatform.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Sets up the native implementation of Stats.GetPlayerStats, passing along the player stats.
        /// </summary>
        /// <param name="apiClientPtr">Api client pointer.</param>
        /// <param name="callback">
        /// Action to perform once the player stats are fetched.
        /// </param>
        void GetPlayerStats(
            System.IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Creates the platform configuration.
        /// </summary>
        PlatformConfiguration CreatePlatformConfiguration();

        /// <summary>
        /// Creates the token client.
        /// </summary>
        /// <returns>The token client.</returns>
        /// <param name="playerId">Player identifier.</param>
        TokenClient CreateTokenClient(string playerId, bool reset);
    }
}
