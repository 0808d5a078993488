namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Gives access to the player's email, access token and ID token. The parameterless getters
    /// return cached values without a network call, and those may be stale. The callback overloads
    /// fetch fresh values. Set the rationale before the email request it explains.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Returns the cached client side email without making an RPC.
        /// </summary>
        /// <returns>The cached client side email that may or may not be valid.</returns>
        string GetEmail();

        /// <summary>
        /// Fetches the client side email and calls the callback.
        /// </summary>
        /// <param name="callback">The callback to call when the email is ready.</param>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Returns the cached client side access token without making an RPC.
        /// </summary>
        /// <returns>The cached client side access token that may or may not be valid.</returns>
        string GetAccessToken();

        /// <summary>
        /// Fetches an OAuth token that can be used to authenticate with the game server.
        /// </summary>
        /// <param name="serverClientId">
        /// The server client ID from the Google Developer's console.
        /// </param>
        /// <param name="idTokenCallback">
        /// The callback that is passed the server auth code.
        /// </param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the rationale that the system presents to the player when collecting
        /// an email address.
        /// </summary>
        /// <param name="rationale">For an email request.</param>
        void SetRationale(string rationale);
    }
}
