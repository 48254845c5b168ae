namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The type for initial ad position.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// The explicit values keep each position's number fixed if members are reordered or added.
		/// </summary>
		Top = 0, /// <summary>Top of the screen</summary>
		Bottom = 1, /// <summary>Bottom of the screen</summary>
		TopLeft = 2, /// <summary>Left of the top of the screen</summary>
		TopRight = 3, /// <summary>Right of the top of the screen</summary>
		BottomLeft = 4, /// <summary>Left of the bottom of the screen</summary>
		BottomRight = 5 /// <summary>Right of the bottom of the screen</summary>
	};
}
