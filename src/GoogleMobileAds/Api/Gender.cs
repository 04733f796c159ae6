using UnityEngine;


namespace GoogleMobileAds.Api {
  /// <summary>
  /// Genders an ad targeting option can take.
  /// </summary>
  /// 
  public enum Gender
  {
    /// <summary>
    /// Unknown is 0, so it is the default value when none is set.
    /// </summary>
    Unknown,
    Male,
    Female
  }
}
