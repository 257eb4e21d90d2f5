namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Enumeration specifying the data source for a read operation.
	/// </summary>
	public enum DataSource
	{
		/// <summary>
		/// Indicates that a read operation should try to fetch fresh data first
		/// and fall back to cached data if necessary.
		/// </summary>
		ReadCacheOrNetwork,
		
		/// <summary>
		/// Indicates that a read operation should try to fetch fresh data and
		/// fail if no data can be fetched from device or the network.
		/// </summary>
		ReadNetworkOnly
	}
}
