namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The type of gender information used in the ad request.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is 0, so a default Gender value means unknown.
		/// </summary>
		Unknown = 0, /// <summary>Gender unknown.</summary>
		Male = 1, /// <summary>Male gender.</summary>
		Female = 2 /// <summary>Female gender.</summary>
	};
}
