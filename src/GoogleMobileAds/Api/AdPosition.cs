namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Represents position of a banner ad on the screen.
  /// </summary>
  public enum AdPosition
  {
  
    /// <summary>
    /// Positions the banner ad at to the top of the screen.
    /// </summary>
    Top,
  
    /// <summary>
    /// Positions the banner ad at to the bottom of the screen.
    /// </summary>
    Bottom
    
  };

}
