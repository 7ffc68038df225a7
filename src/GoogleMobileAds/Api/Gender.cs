namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Represents values for specifying the gender for SDK features.
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Unknown gender.
    /// </summary>
    Unknown,

    /// <summary>
    /// Male gender.
    /// </summary>
    Male,

    /// <summary>
    /// Female gender.
    /// </summary>
    Female,
  };
}
