namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Whether data should be loaded from cache or network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Load data from cache or network, whichever is present.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Load data from network only.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
