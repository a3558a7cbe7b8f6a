/*
 * Two banner placements, Top 0 and Bottom 1, passed when creating a banner.
 */
namespace GoogleMobileAds.Api {
  public enum AdPosition {
    Top = 0,
    Bottom = 1
  };
}
